/*
 * Builds the main window as a tab control holding three panels: one for evolving a program, one
 * for viewing or editing a program, and one for running a program on a map. Each panel gets a
 * reference back to this form. The form's Get methods forward to whichever panel owns a program,
 * map or options, so panels reach each other's data only through the form. Closing the window
 * first calls StopThreads on the evolve and simulator panels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace AntGP
{
  ///  
  /// This is the highest level form with multiple tabs
  /// to organize the main functionality of the program
  ///  
  [ComVisible(true)]
  public class AntForm : Form
  {
    /// <summary>
    /// The panels are built as field initializers, so they exist before the constructor places them
    /// on tab pages and links them back to this form.
    /// </summary>
    AntEvolveProgramTab evolveTab = new AntEvolveProgramTab();
    AntProgramTab programTab = new AntProgramTab();
    AntSimulatorTab simulatorTab = new AntSimulatorTab();

    private TabControl AntTabControl;

    ///  
    /// Required designer variable.
    ///  
    private Container components;

    ///  
    /// Constructor for AntForm.
    ///  
    public AntForm()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      
      TabPage evolveTabPage = new TabPage("Evolve your own Genetic Program");
      evolveTab.Location = new Point(0, 0);
      // Each page takes its panel's size, with the panel placed at the page's top-left corner.
      evolveTabPage.Size = evolveTab.Size;
      evolveTabPage.BackColor = Color.Gainsboro;
      evolveTabPage.Controls.Add(evolveTab);
      AntTabControl.TabPages.Add(evolveTabPage);

      TabPage programTabPage = new TabPage("View your evolved Program, a premade program, or make one by hand");
      programTab.Location = new Point(0, 0);
      programTabPage.Size = programTab.Size;
      programTabPage.BackColor = Color.Gainsboro;
      programTabPage.Controls.Add(programTab);
      AntTabControl.TabPages.Add(programTabPage);
            
      TabPage simulatorTabPage = new TabPage("Test your program solution on a map");
      simulatorTab.Location = new Point(0, 0);
      simulatorTabPage.Size = simulatorTab.Size;
      simulatorTabPage.BackColor = Color.Gainsboro;
      simulatorTabPage.Controls.Add(simulatorTab);
      AntTabControl.TabPages.Add(simulatorTabPage);

      // Back-references are set last, after all three panels exist; until then a panel's AntForm
      // is null, and cross-panel calls such as loading the last evolved program go through it.
      evolveTab.AntForm = this;
      programTab.AntForm = this;
      simulatorTab.AntForm = this;
    }

    ///  
    /// Clean up any resources being used.
    ///  
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    ///  
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    ///  
    private void InitializeComponent()
    {
      this.AntTabControl = new System.Windows.Forms.TabControl();
      this.SuspendLayout();
      // 
      // AntTabControl
      // 
      this.AntTabControl.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
          | System.Windows.Forms.AnchorStyles.Left)
          | System.Windows.Forms.AnchorStyles.Right);
      this.AntTabControl.Location = new System.Drawing.Point(0, 0);
      this.AntTabControl.Name = "AntTabControl";
      this.AntTabControl.SelectedIndex = 0;
      this.AntTabControl.Size = new System.Drawing.Size(808, 640);
      this.AntTabControl.TabIndex = 0;
      // 
      // AntForm
      // 
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(101)))), ((int)(((byte)(101)))));
      this.ClientSize = new System.Drawing.Size(808, 640);
      this.Controls.Add(this.AntTabControl);
      this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "AntForm";
      this.Text = "Ant Behavior Genetic Program Simulation";
      this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// Only the evolve and simulator panels are asked to stop threads; the program panel is not.
    /// </summary>
    public void StopThreads()
    {
      if (evolveTab != null)
      {
        evolveTab.StopThreads();
      }

      if (simulatorTab != null)
      {
        simulatorTab.StopThreads();
      }
    }

    /// <summary>
    /// Closing the window stops the worker threads, so none raises events into disposed controls.
    /// </summary>
    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      StopThreads();
      base.OnFormClosing(e);
    }

    /// <summary>
    /// Returns a new Program built from the tree currently shown, so hand edits are included.
    /// </summary>
    public Program GetProgramFromProgramTab()
    {
      return programTab.GetDisplayedProgram();
    }

    /// <summary>
    /// May return null; the program panel reads null as nothing evolved yet.
    /// </summary>
    public Program GetProgramFromEvolveTab()
    {
      return evolveTab.GetEvolvedProgram();
    }

    public Map GetMapFromSimulatorTab()
    {
      return simulatorTab.GetMap();
    }

    public Map GetMapFromEvolveTab()
    {
      return evolveTab.GetMap();
    }

    public GeneticProgramOptions GetOptionsFromEvolveTab()
    {
      return evolveTab.GetOptions();
    }

    ///  
    /// The main entry point for the application.
    ///  
    [STAThread]
    static void Main() 
    {
      Application.Run(new AntForm());
    }
  }
}
