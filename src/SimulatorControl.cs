using System.Drawing;
using System.Windows.Forms;

namespace AntGP
{
	/// <summary>
	/// A control for drawing the Ants and Map on
	/// </summary>
	public class SimulatorControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Constructor stuff
		/// </summary>
		public SimulatorControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Double-clicks are turned off so fast clicks on the map arrive as single clicks.
			this.SetStyle(System.Windows.Forms.ControlStyles.StandardDoubleClick,false);
			this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint,true);
			// DoubleBuffer together with AllPaintingInWmPaint draws each frame off screen in one
			// pass, so frequent map redraws do not flicker.
			this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer,true);
			this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint,true);
		}

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.BackColor = System.Drawing.Color.White;
			this.Name = "SimulatorControl";
		}
		/// <summary>
		/// Draws the map on the background image
		/// </summary>
		/// <param name="map">The map to display</param>
		public void DrawMap(Map map)
		{
			// Each call builds a new background image at the control's current size. The image it
			// replaces is disposed once the new one is set.
			using (Image oldImage = this.BackgroundImage)
				this.BackgroundImage = map.DrawMap(this.Size);
		}
		/// <summary>
		/// Draws the Map background and the ants on this control once
		/// </summary>
		/// <param name="map">The map on which to display</param>
		/// <param name="ants">The ants to display</param>
		public void DrawMap(Map map, Colony ants)
		{
			using (Image oldImage = this.BackgroundImage)
				this.BackgroundImage = map.DrawMap(this.Size, ants);
		}
	}
}
