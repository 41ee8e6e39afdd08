/*
 * Checks the map through its file reader, the simulator tab's map editing and pheromone spreading,
 * mostly by asserting on Map queries. The UI test drives the tab's private handlers through Ui, as
 * a click would, and reads the map back from the form after each step.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace AntGP.Tests
{
	/// <summary>
	/// Map files, pheromones, and making a map on the third tab.
	/// </summary>
	public class MapTests
	{
		[Fact]
		public void ReadsAMapFile()
		{
			string fileName = Path.GetTempFileName();
			// Rows may differ in length: the widest row and the row count give 4 by 3, each
			// character's column and row give its cell, and (3,2), past the short last row, holds
			// nothing.
			File.WriteAllText(fileName, "N  O\n 1W\n9T");
			Map map = new Map(fileName);
			// Opened over a canned map, only the file's food is left.
			Map opened = new Map(Map.CannedMaps.ThreeFood1Piles);
			opened.OpenMapFile(fileName);
			File.Delete(fileName);
			Assert.Equal(2, opened.FoodNotCollected());

			Assert.Equal(new Size(4, 3), map.MapSize);
			Assert.Equal(new Point(0, 0), map.NestLocation);
			Assert.Equal(MapItem.Item.Obstacle, map.ItemAtLocation(new Point(3, 0)));
			Assert.Equal(MapItem.Item.Water, map.ItemAtLocation(new Point(2, 1)));
			Assert.Equal(MapItem.Item.Tree, map.ItemAtLocation(new Point(1, 2)));
			Assert.Equal(MapItem.Item.Nothing, map.ItemAtLocation(new Point(3, 2)));
			// Two piles, of weights 1 and 9, so the count is of piles, not of their total weight.
			Assert.Equal(2, map.FoodNotCollected());
			Assert.Equal(9, map.FoodAtLocation(new Point(0, 2)).Weight);
			Assert.Equal(1, map.WaterRemaining());
		}

		[Fact]
		public void MakingAMapOnTheThirdTab()
		{
			using (AntForm form = new AntForm())
			{
				AntSimulatorTab tab = Ui.Get<AntSimulatorTab>(form, "simulatorTab");
				SimulatorControl area = Ui.Get<SimulatorControl>(tab, "SimulatorArea");
				// With 40 cells across, x = 20*cell+1 lies inside column 20 and y = 31*cell-1 is
				// the last pixel of row 30, so the click must land in cell (20,30) and not
				// (20,31).
				int cell = area.Width / 40;

				Ui.Click(tab, "UseEvolveMapButton_Click");
				Assert.Equal(new Point(5, 5), form.GetMapFromSimulatorTab().NestLocation);
				Assert.Equal(28, form.GetMapFromSimulatorTab().FoodNotCollected());

				Ui.Get<ComboBox>(tab, "MapItemComboBox").SelectedItem = "Nest";
				Ui.Call(tab, "SimulatorArea_MouseClick", area, new MouseEventArgs(MouseButtons.Left, 1, 20 * cell + 1, 31 * cell - 1, 0));
				Map map = form.GetMapFromSimulatorTab();
				Assert.Equal(new Point(20, 30), map.NestLocation);
				Assert.Equal(MapItem.Item.Nothing, map.ItemAtLocation(new Point(5, 5)));

				// map was taken before clearing, so these checks need the clear to empty that same
				// Map object.
				Ui.Click(tab, "ClearMapButton_Click");
				Assert.Equal(0, map.FoodNotCollected());
				Assert.Equal(Map.NullPoint, map.NestLocation);
			}
		}

		[Fact]
		public void PheromonesSpreadToTheFourNeighbours()
		{
			Map map = new Map(new Size(3, 3));
			map.AddPheromone(new Point(1, 1), 400);
			map.AddPheromone(new Point(0, 0), 400);

			map.SpreadPheromones(40);

			// The middle keeps 60%, each neighbour gets 10%; what would fall off the edge is lost.
			Assert.Equal(40 + 40, map.PheromoneStrength(new Point(1, 0)));
			// (0,0) keeps 60% of its 400 as well; it is only a diagonal of (1,1), as (2,2) is, so
			// neither passes anything to the other.
			Assert.Equal(240, map.PheromoneStrength(new Point(1, 1)));
			Assert.Equal(240, map.PheromoneStrength(new Point(0, 0)));
			Assert.Equal(0, map.PheromoneStrength(new Point(2, 2)));
			Assert.Equal(40, map.PheromoneStrength(new Point(1, 1), Compass.CompassDirection.East));
		}
	}
}
