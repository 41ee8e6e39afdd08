using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Reflection;

namespace AntGP
{
	/// <summary>
	/// Collection of icons used to draw the map items.
	/// </summary>
	public class Icons
	{
		/// <summary>
		/// All icons available.
		/// </summary>
		static Hashtable imageList;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public Icons()
		{
			// Initialise imageList if it isn't already initialised.
			if (imageList == null)
			{
				// The table is static and filled only once, so every Icons instance shares the
				// same bitmaps.
				imageList = new Hashtable(20);

				imageList.Add(MapItem.Item.Nothing, LoadImage("Nothing.gif"));

				imageList.Add(MapItem.Item.Nest, LoadImage("Nest.gif"));

				imageList.Add(MapItem.Item.AntWithFood, LoadImage("AntWithFood.gif"));

				imageList.Add(MapItem.Item.Ant, LoadImage("AntWithoutFood.gif"));

				imageList.Add(MapItem.Item.AntWithLeaf, LoadImage("AntWithLeaf.gif"));

				imageList.Add(MapItem.Item.DeadAnt, LoadImage("DeadAnt.gif"));

				imageList.Add(MapItem.Item.Water, LoadImage("Water.gif"));

				imageList.Add(MapItem.Item.Obstacle, LoadImage("Obstacle.gif"));

				imageList.Add(MapItem.Item.Tree, LoadImage("Tree.gif"));

				imageList.Add(MapItem.Item.Leaf, LoadImage("Leaf.gif"));

				imageList.Add(MapItem.Item.LeafOnWater, LoadImage("LeafOnWater.gif"));

				imageList.Add(MapItem.Item.Food1, LoadImage("Food1.gif"));
				imageList.Add(MapItem.Item.Food2, LoadImage("Food2.gif"));
				imageList.Add(MapItem.Item.Food3, LoadImage("Food3.gif"));
				imageList.Add(MapItem.Item.Food4, LoadImage("Food4.gif"));
				imageList.Add(MapItem.Item.Food5, LoadImage("Food5.gif"));
				imageList.Add(MapItem.Item.Food6, LoadImage("Food6.gif"));
				imageList.Add(MapItem.Item.Food7, LoadImage("Food7.gif"));
				imageList.Add(MapItem.Item.Food8, LoadImage("Food8.gif"));
				imageList.Add(MapItem.Item.Food9, LoadImage("Food9.gif"));
			}
		}

		private Bitmap LoadImage(string fileName)
		{
			// The images are embedded resources named under the "AntGP.images." prefix; if a name
			// is wrong, the stream comes back null and the Bitmap cannot be built.
			return new Bitmap(this.GetType().Assembly.GetManifestResourceStream("AntGP.images." + fileName));
		}

		/// <summary>
		/// Get the icon for a given item.
		/// </summary>
		public Image GetIcon(MapItem.Item icon)
		{
			return (Image)imageList[icon];
		}

		/// <summary>
		/// Get the icon for a given item, resized to the given size.
		/// </summary>
		public Image GetIcon(MapItem.Item icon, Size size)
		{
			// Get icon normally.
			Image rawIcon = GetIcon(icon);									

			// Resize it.											
			return new Bitmap(rawIcon, size);
		}
	}
}
