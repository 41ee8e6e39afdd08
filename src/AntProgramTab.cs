/*
 * Lets the user view, load and hand-edit an ant program as a tree of instruction names shown under
 * a fixed root node. The instruction list is filled from the Tokens.Instruction names. The edit
 * buttons insert, replace or remove tree nodes using the item picked in that list and the tree
 * node recorded by AfterSelect. An if node is followed by a sibling "else" node, and each holds
 * its own branch; a TwoStatements node is spread into consecutive siblings. Loading a program
 * rebuilds the tree from its ProgramNode structure, and GetDisplayedProgram turns the tree back
 * into a string for the Program constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AntGP
{
  public class AntProgramTab : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Every edit handler compares node text against this value and refuses to act on the root.
    /// </summary>
    static string rootNodeText = "Program Root";

    System.Windows.Forms.Label InstructionSetLabel;
    System.Windows.Forms.ListBox InstructionSetList;
    System.Windows.Forms.Label GeneticProgramLabel;
    System.Windows.Forms.TreeView GeneticProgramTreeView;
    System.Windows.Forms.Label LoadSolutionLabel;
    System.Windows.Forms.ComboBox LoadSolutionComboBox;
    System.Windows.Forms.Button AddNewInstructionBeforeButton;
    System.Windows.Forms.Button RemoveInstructionButton;
    System.Windows.Forms.Button ChangeInstructionButton;
    System.Windows.Forms.Button AddNewInstructionAfterButton;
    System.Windows.Forms.Button ClearProgramButton;
    System.Windows.Forms.Label WarningMessage;

    ///  
    /// Required designer variable.
    ///  
    private System.ComponentModel.Container components;

    /// <summary>
    /// Set by GeneticProgramTreeView_AfterSelect; the edit handlers do nothing while it is null.
    /// </summary>
    TreeNode selectedTreeNode;
    AntForm antForm;
    /// <summary>
    /// Replaced with an empty Program by ResetProgramTree and with the chosen program by a load;
    /// tree edits do not update it, so GetDisplayedProgram reads the tree instead.
    /// </summary>
    Program program;

    /// <summary>
    /// Selection highlight painted by hand in AfterSelect, together with the reset of the
    /// previously selected node.
    /// </summary>
    private Color selectColor = Color.FromArgb(49, 106, 197);

    public AntProgramTab()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      PopulateInstructionSetList();
      
      // Starts with one NoOp under the root because the add buttons insert beside the selected
      // node inside its parent, and the root itself is refused, so an empty tree would give
      // nothing to add next to.
      ResetProgramTree(true);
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

    #region Component Designer generated code
  
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.InstructionSetList = new System.Windows.Forms.ListBox();
      this.InstructionSetLabel = new System.Windows.Forms.Label();
      this.GeneticProgramTreeView = new System.Windows.Forms.TreeView();
      this.GeneticProgramLabel = new System.Windows.Forms.Label();
      this.LoadSolutionLabel = new System.Windows.Forms.Label();
      this.LoadSolutionComboBox = new System.Windows.Forms.ComboBox();
      this.AddNewInstructionBeforeButton = new System.Windows.Forms.Button();
      this.RemoveInstructionButton = new System.Windows.Forms.Button();
      this.ChangeInstructionButton = new System.Windows.Forms.Button();
      this.AddNewInstructionAfterButton = new System.Windows.Forms.Button();
      this.ClearProgramButton = new System.Windows.Forms.Button();
      this.WarningMessage = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // InstructionSetList
      // 
      this.InstructionSetList.ItemHeight = 14;
      this.InstructionSetList.Location = new System.Drawing.Point(8, 24);
      this.InstructionSetList.Name = "InstructionSetList";
      this.InstructionSetList.Size = new System.Drawing.Size(284, 466);
      this.InstructionSetList.TabIndex = 0;
      // 
      // InstructionSetLabel
      // 
      this.InstructionSetLabel.Location = new System.Drawing.Point(8, 8);
      this.InstructionSetLabel.Name = "InstructionSetLabel";
      this.InstructionSetLabel.Size = new System.Drawing.Size(216, 16);
      this.InstructionSetLabel.TabIndex = 0;
      this.InstructionSetLabel.Text = "Instruction Set";
      // 
      // GeneticProgramTreeView
      // 
      this.GeneticProgramTreeView.Location = new System.Drawing.Point(298, 24);
      this.GeneticProgramTreeView.Name = "GeneticProgramTreeView";
      this.GeneticProgramTreeView.Size = new System.Drawing.Size(486, 466);
      this.GeneticProgramTreeView.TabIndex = 1;
      this.GeneticProgramTreeView.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.GeneticProgramTreeView_BeforeCollapse);
      this.GeneticProgramTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.GeneticProgramTreeView_AfterSelect);
      // 
      // GeneticProgramLabel
      // 
      this.GeneticProgramLabel.Location = new System.Drawing.Point(298, 8);
      this.GeneticProgramLabel.Name = "GeneticProgramLabel";
      this.GeneticProgramLabel.Size = new System.Drawing.Size(216, 16);
      this.GeneticProgramLabel.TabIndex = 0;
      this.GeneticProgramLabel.Text = "Genetic Program";
      // 
      // LoadSolutionLabel
      // 
      this.LoadSolutionLabel.Location = new System.Drawing.Point(498, 538);
      this.LoadSolutionLabel.Name = "LoadSolutionLabel";
      this.LoadSolutionLabel.Size = new System.Drawing.Size(286, 16);
      this.LoadSolutionLabel.TabIndex = 0;
      this.LoadSolutionLabel.Text = "Load a Genetic Program Solution";
      // 
      // LoadSolutionComboBox
      // 
      this.LoadSolutionComboBox.Items.AddRange(new object[] {
            "Load your last Evolved Solution",
            "Simple Light Grouped Food Solution",
            "Simple Heavy Food Solution",
            "River Crossing Solution w/ Trees",
            "River Crossing Solution w/ Dead Ants",
            "Heavy Food with River Solution"});
      this.LoadSolutionComboBox.Location = new System.Drawing.Point(498, 554);
      this.LoadSolutionComboBox.Name = "LoadSolutionComboBox";
      this.LoadSolutionComboBox.Size = new System.Drawing.Size(286, 22);
      this.LoadSolutionComboBox.TabIndex = 6;
      this.LoadSolutionComboBox.SelectedIndexChanged += new System.EventHandler(this.LoadSolutionComboBox_SelectedIndexChanged);
      // 
      // AddNewInstructionBeforeButton
      // 
      this.AddNewInstructionBeforeButton.BackColor = System.Drawing.Color.WhiteSmoke;
      this.AddNewInstructionBeforeButton.Location = new System.Drawing.Point(11, 496);
      this.AddNewInstructionBeforeButton.Name = "AddNewInstructionBeforeButton";
      this.AddNewInstructionBeforeButton.Size = new System.Drawing.Size(305, 23);
      this.AddNewInstructionBeforeButton.TabIndex = 2;
      this.AddNewInstructionBeforeButton.Text = "Add to Program before selected instruction";
      this.AddNewInstructionBeforeButton.UseVisualStyleBackColor = false;
      this.AddNewInstructionBeforeButton.Click += new System.EventHandler(this.AddNewInstructionBeforeButton_Click);
      // 
      // RemoveInstructionButton
      // 
      this.RemoveInstructionButton.BackColor = System.Drawing.Color.WhiteSmoke;
      this.RemoveInstructionButton.Location = new System.Drawing.Point(11, 582);
      this.RemoveInstructionButton.Name = "RemoveInstructionButton";
      this.RemoveInstructionButton.Size = new System.Drawing.Size(305, 23);
      this.RemoveInstructionButton.TabIndex = 5;
      this.RemoveInstructionButton.Text = "Remove selected instruction from Program";
      this.RemoveInstructionButton.UseVisualStyleBackColor = false;
      this.RemoveInstructionButton.Click += new System.EventHandler(this.RemoveInstructionButton_Click);
      // 
      // ChangeInstructionButton
      // 
      this.ChangeInstructionButton.BackColor = System.Drawing.Color.WhiteSmoke;
      this.ChangeInstructionButton.Location = new System.Drawing.Point(11, 553);
      this.ChangeInstructionButton.Name = "ChangeInstructionButton";
      this.ChangeInstructionButton.Size = new System.Drawing.Size(305, 23);
      this.ChangeInstructionButton.TabIndex = 4;
      this.ChangeInstructionButton.Text = "Change selected instruction in Program";
      this.ChangeInstructionButton.UseVisualStyleBackColor = false;
      this.ChangeInstructionButton.Click += new System.EventHandler(this.ChangeInstructionButton_Click);
      // 
      // AddNewInstructionAfterButton
      // 
      this.AddNewInstructionAfterButton.BackColor = System.Drawing.Color.WhiteSmoke;
      this.AddNewInstructionAfterButton.Location = new System.Drawing.Point(11, 525);
      this.AddNewInstructionAfterButton.Name = "AddNewInstructionAfterButton";
      this.AddNewInstructionAfterButton.Size = new System.Drawing.Size(305, 23);
      this.AddNewInstructionAfterButton.TabIndex = 3;
      this.AddNewInstructionAfterButton.Text = "Add to Program after selected instruction";
      this.AddNewInstructionAfterButton.UseVisualStyleBackColor = false;
      this.AddNewInstructionAfterButton.Click += new System.EventHandler(this.AddNewInstructionAfterButton_Click);
      // 
      // ClearProgramButton
      // 
      this.ClearProgramButton.BackColor = System.Drawing.Color.WhiteSmoke;
      this.ClearProgramButton.Location = new System.Drawing.Point(498, 582);
      this.ClearProgramButton.Name = "ClearProgramButton";
      this.ClearProgramButton.Size = new System.Drawing.Size(286, 23);
      this.ClearProgramButton.TabIndex = 7;
      this.ClearProgramButton.Text = "Clear Program";
      this.ClearProgramButton.UseVisualStyleBackColor = false;
      this.ClearProgramButton.Click += new System.EventHandler(this.ClearProgramButton_Click);
      // 
      // WarningMessage
      // 
      this.WarningMessage.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.WarningMessage.ForeColor = System.Drawing.Color.Maroon;
      this.WarningMessage.Location = new System.Drawing.Point(359, 500);
      this.WarningMessage.Name = "WarningMessage";
      this.WarningMessage.Size = new System.Drawing.Size(425, 38);
      this.WarningMessage.TabIndex = 12;
      // 
      // AntProgramTab
      // 
      this.BackColor = System.Drawing.SystemColors.Control;
      this.Controls.Add(this.WarningMessage);
      this.Controls.Add(this.ClearProgramButton);
      this.Controls.Add(this.AddNewInstructionAfterButton);
      this.Controls.Add(this.ChangeInstructionButton);
      this.Controls.Add(this.RemoveInstructionButton);
      this.Controls.Add(this.AddNewInstructionBeforeButton);
      this.Controls.Add(this.LoadSolutionComboBox);
      this.Controls.Add(this.LoadSolutionLabel);
      this.Controls.Add(this.GeneticProgramLabel);
      this.Controls.Add(this.GeneticProgramTreeView);
      this.Controls.Add(this.InstructionSetLabel);
      this.Controls.Add(this.InstructionSetList);
      this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ForeColor = System.Drawing.Color.Black;
      this.Name = "AntProgramTab";
      this.Size = new System.Drawing.Size(800, 616);
      this.ResumeLayout(false);
    }
     #endregion

    /// <summary>
    /// Set by the owning form's constructor; the load handler uses it to fetch the last evolved
    /// program.
    /// </summary>
    public AntForm AntForm
    {
      get
      {
        return antForm;
      }
      set
      {
        antForm = value;
      }
    }

    public Program Program
    {
      get
      {
        return program;
      }
      set
      {
        program = value;
      }
    }

    private void PopulateInstructionSetList()
    {
      // TwoStatements is left out because sequencing is shown as sibling nodes rather than picked
      // as an instruction; the other names are converted to the display strings that later become
      // node text.
      foreach (string instruction in Enum.GetNames(typeof(Tokens.Instruction)))
      {
        if (instruction.Equals("TwoStatements"))
        {
          continue;
        }

        InstructionSetList.Items.Add(Tokens.DisplayableInstruction(instruction));
      }
    }

    /// <summary>
    /// Clears the tree and the program, adds the root and selects it; DisplayProgram passes false
    /// because it adds its own child to hold the loaded program.
    /// </summary>
    private void ResetProgramTree(bool createFirstNoOpInstruction)
    {
      GeneticProgramTreeView.Nodes.Clear();
      program = new Program();

      TreeNode rootTreeNode = new TreeNode(rootNodeText);
      GeneticProgramTreeView.Nodes.Add(rootTreeNode);
      GeneticProgramTreeView.SelectedNode = rootTreeNode;
      
      if (createFirstNoOpInstruction)
      {
        TreeNode newTreeNode = new TreeNode(Tokens.DisplayableInstruction(Tokens.Instruction.NoOp));
        rootTreeNode.Nodes.Add(newTreeNode);
      }
      
      rootTreeNode.ExpandAll();
    }
      
    /// <summary>
    /// Writes the node's display text into the given tree node and stores the ProgramNode in Tag,
    /// then lays out children. For an if node with branches A and B, A becomes its child, and an
    /// "else" sibling is appended to the if node's parent with B beneath it. Appending works
    /// because the if node is the last child of its parent at that moment.
    /// </summary>
    private void DisplayProgramRecursive(TreeNode parent, ProgramNode node)
    {
      parent.Text = Tokens.DisplayableInstruction(node.Instruction);
      parent.Tag = node;
      
      if (Tokens.IsIfStatement(node.Instruction))
      {
        TreeNode left = new TreeNode();
        parent.Nodes.Add(left);
        DisplayProgramRecursive(left, node.Left);

        TreeNode elseNode = new TreeNode("else");
        parent.Parent.Nodes.Add(elseNode);
        
        TreeNode right = new TreeNode();
        elseNode.Nodes.Add(right);
        DisplayProgramRecursive(right, node.Right);
      }
      
      // The TwoStatements node itself is never shown: the same tree node is reused for the left
      // statement, which also overwrites Tag, and the right statement is appended as the next
      // sibling. For example, TwoStatements(A, B) under the root yields siblings A then B.
      if (node.Instruction == Tokens.Instruction.TwoStatements)
      {
        DisplayProgramRecursive(parent, node.Left);
            
        TreeNode right = new TreeNode();
        parent.Parent.Nodes.Add(right);
        DisplayProgramRecursive(right, node.Right);
      }
    }
    
    /// <summary>
    /// Renders the parameter rather than the field, which ResetProgramTree replaces first. The
    /// empty child added under the root receives the program's top node, and turning off plus/minus
    /// along with the BeforeCollapse handler keeps the whole tree expanded.
    /// </summary>
    public void DisplayProgram(Program program)
    {
      ResetProgramTree(false);
      
      TreeNode newRoot = new TreeNode();
      GeneticProgramTreeView.Nodes[0].Nodes.Add(newRoot);
      
      DisplayProgramRecursive(newRoot, program.ProgramTree);
      GeneticProgramTreeView.ExpandAll();
      GeneticProgramTreeView.ShowPlusMinus = false;
    }

    /// <summary>
    /// Concatenates child texts in order, placing each node's children in braces right after its
    /// text. It skips the starting node's own text, so the root label never appears. A root with
    /// children "if..."{A}, "else"{B} and C gives "if...{A}else{B}C"; a node with no children gives
    /// "".
    /// </summary>
    public string ConvertTreeToString(TreeNode parentNode)
    {
      string programTreeString = "";

      foreach (TreeNode node in parentNode.Nodes)
      {
        programTreeString += node.Text;
        if (node.Nodes.Count > 0)
        {
          programTreeString += "{" + ConvertTreeToString(node) + "}";
        }
      }
      return programTreeString;
    }

    /// <summary>
    /// Hand edits reach a Program only through this round trip from tree to string.
    /// </summary>
    public Program GetDisplayedProgram()
    {
      return new Program(ConvertTreeToString(GeneticProgramTreeView.Nodes[0]));
    }

    private void LoadSolutionComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (LoadSolutionComboBox.Text.Equals("Simple Light Grouped Food Solution"))
      {
        program = new Program(Program.CannedPrograms.SimpleLightGroupedFoodSolution);
      }
      else if (LoadSolutionComboBox.Text.Equals("Simple Heavy Food Solution"))
      {
        program = new Program(Program.CannedPrograms.SimpleHeavyFoodSolution);
      }
      else if (LoadSolutionComboBox.Text.Equals("River Crossing Solution w/ Trees"))
      {
        program = new Program(Program.CannedPrograms.TreeRiverSolution);
      }
      else if (LoadSolutionComboBox.Text.Equals("River Crossing Solution w/ Dead Ants"))
      {
        program = new Program(Program.CannedPrograms.DeadAntRiverSolution);
      }
      else if (LoadSolutionComboBox.Text.Equals("River Crossing Solution"))
      {
        program = new Program(Program.CannedPrograms.DeadAntRiverSolution);
      }      
      else if (LoadSolutionComboBox.Text.Equals("Heavy Food with River Solution"))
      {
        program = new Program(Program.CannedPrograms.HeavyFoodwithRiverSolution);
      }      
      else if (LoadSolutionComboBox.Text.Equals("Load your last Evolved Solution")
                && this.AntForm.GetProgramFromEvolveTab() != null)
      {
        program = this.AntForm.GetProgramFromEvolveTab();
      }
      else
      {
        // Nothing has been evolved yet, so the tab stays as it was.
        return;
      }

      // Any branch that set program ends here, replacing whatever tree was shown.
      DisplayProgram(program);
    }

    /// <summary>
    /// Cancelling every collapse keeps all instructions, including else branches, visible.
    /// </summary>
    private void GeneticProgramTreeView_BeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
    {
      e.Cancel = true;
    }
    
    private void AddNewInstructionBeforeButton_Click(object sender, System.EventArgs e)
    {
      WarningMessage.Text = "";
      if (selectedTreeNode != null)
      {
        if (selectedTreeNode.Text.Equals(rootNodeText))
        {
          WarningMessage.Text = "Cannot make any changes at " + rootNodeText;
          return;
        }
        
        // Inserting before an else would separate it from its if.
        if (Tokens.IsElseStatement(selectedTreeNode.Text))
        {
          WarningMessage.Text = "Cannot add a statement between an if and else statement.";
          return;
        }

        if (InstructionSetList.SelectedItem == null)
        {
          WarningMessage.Text = "Select an instruction from the Instruction Set first.";
          return;
        }
      
        TreeNode newNode = new TreeNode();
        newNode.Text = InstructionSetList.SelectedItem.ToString();

        // Inserting at the selected node's index pushes the selected node down one place.
        selectedTreeNode.Parent.Nodes.Insert(selectedTreeNode.Index, newNode);
        
        if (Tokens.IsIfStatement(InstructionSetList.SelectedItem.ToString()))
        {
          TreeNode newNode2 = new TreeNode();
          newNode2.Text = Tokens.DisplayableInstruction(Tokens.Instruction.NoOp);
          newNode.Nodes.Add(newNode2);

          newNode = new TreeNode();
          newNode.Text = "else";
          // The selected node has already moved down, so its index now falls just after the new
          // if. With the selection at index 2, the if lands at 2, the selection moves to 3, and
          // the else lands at 3 before it; both branches get a NoOp placeholder.
          selectedTreeNode.Parent.Nodes.Insert(selectedTreeNode.Index, newNode);

          newNode2 = new TreeNode();
          newNode2.Text = Tokens.DisplayableInstruction(Tokens.Instruction.NoOp);
          newNode.Nodes.Add(newNode2);
          
          selectedTreeNode.Parent.ExpandAll();
        }
      }
    }

    private void AddNewInstructionAfterButton_Click(object sender, System.EventArgs e)
    {
      WarningMessage.Text = "";
      if (selectedTreeNode != null)
      {
        if (selectedTreeNode.Text.Equals(rootNodeText))
        {
          WarningMessage.Text = "Cannot make any changes at " + rootNodeText;
          return;
        }
        
        // Inserting after an if would separate it from its else; after an else is allowed and
        // places the new node after the whole pair.
        if (Tokens.IsIfStatement(selectedTreeNode.Text))
        {
          WarningMessage.Text = "Cannot add a statement between an if and else statement.";
          return;
        }

        if (InstructionSetList.SelectedItem == null)
        {
          WarningMessage.Text = "Select an instruction from the Instruction Set first.";
          return;
        }

        TreeNode newNode = new TreeNode();
        newNode.Text = InstructionSetList.SelectedItem.ToString();
        selectedTreeNode.Parent.Nodes.Insert(selectedTreeNode.Index + 1, newNode);

        if (Tokens.IsIfStatement(InstructionSetList.SelectedItem.ToString()))
        {
          TreeNode newNode2 = new TreeNode();
          newNode2.Text = Tokens.DisplayableInstruction(Tokens.Instruction.NoOp);
          newNode.Nodes.Add(newNode2);

          newNode = new TreeNode();
          newNode.Text = "else";
          // The selected node does not move here. With the selection at index 2, the if lands at 3
          // and the else at 4.
          selectedTreeNode.Parent.Nodes.Insert(selectedTreeNode.Index + 2, newNode);
    
          newNode2 = new TreeNode();
          newNode2.Text = Tokens.DisplayableInstruction(Tokens.Instruction.NoOp);
          newNode.Nodes.Add(newNode2);
          
          selectedTreeNode.Parent.ExpandAll();
        }
      }
    }

    private void RemoveInstructionButton_Click(object sender, System.EventArgs e)
    {
      WarningMessage.Text = "";
      if (selectedTreeNode != null)
      {
        if (selectedTreeNode.Text.Equals(rootNodeText))
        {
          WarningMessage.Text = "Cannot make any changes at " + rootNodeText;
          return;
        }
        
        // Captured before removal, because the removed node's Parent no longer gives the old
        // parent.
        TreeNode parent = selectedTreeNode.Parent;

        if (Tokens.IsElseStatement(selectedTreeNode.Text))
        {
          WarningMessage.Text = "Cannot remove the else part of an if statement.";
          return;
        }
        else if (Tokens.IsIfStatement(selectedTreeNode.Text))
        {
          // The else sibling at Index+1 is removed while the if still fixes that index; removing
          // the if first would shift the else to the if's old position.
          selectedTreeNode.Parent.Nodes.RemoveAt(selectedTreeNode.Index+1);
          selectedTreeNode.Parent.Nodes.Remove(selectedTreeNode);
        }
        else
        {
          selectedTreeNode.Parent.Nodes.Remove(selectedTreeNode);
        }
        
        // A NoOp is added to an emptied parent so that every branch, and the root, keeps a child
        // to select and edit beside.
        if (parent.Nodes.Count == 0)
        {
          TreeNode newNode = new TreeNode();
          newNode.Text = Tokens.DisplayableInstruction(Tokens.Instruction.NoOp);
          parent.Nodes.Add(newNode);
        }
      }
    }

    private void ChangeInstructionButton_Click(object sender, System.EventArgs e)
    {
      WarningMessage.Text = "";
      if (selectedTreeNode != null)
      {
        if (selectedTreeNode.Text.Equals(rootNodeText))
        {
          WarningMessage.Text = "Cannot make any changes at " + rootNodeText;
          return;
        }

        if (Tokens.IsElseStatement(selectedTreeNode.Text))
        {
          WarningMessage.Text = "Cannot change the else part of an if statement.";
          return;
        }

        if (InstructionSetList.SelectedItem == null)
        {
          WarningMessage.Text = "Select an instruction from the Instruction Set first.";
          return;
        }
        
        // Swaps are allowed only if-for-if or command-for-command. Only Text changes and the
        // children stay, so an if keeps its branches and its else pairing.
        if (Tokens.IsIfStatement(InstructionSetList.SelectedItem.ToString()))
        {
          if (!Tokens.IsIfStatement(selectedTreeNode.Text))
          {
            WarningMessage.Text = "Cannot replace a command with an if statement.";
            return;
          }
          
          selectedTreeNode.Text = InstructionSetList.SelectedItem.ToString();
        }
        else
        {        
          if (Tokens.IsIfStatement(selectedTreeNode.Text))
          {
            WarningMessage.Text = "Cannot replace an if statement with a command.";
            return;
          }
          
          selectedTreeNode.Text = InstructionSetList.SelectedItem.ToString();
        }
      }
    }
    
    private void GeneticProgramTreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
    {
      WarningMessage.Text = "";
      
      if (selectedTreeNode != null)
      {
        selectedTreeNode.BackColor = Color.White;
        selectedTreeNode.ForeColor = Color.Black;
      }

      // The previous node is reset first so that only one node shows the highlight.
      selectedTreeNode = e.Node;
      selectedTreeNode.BackColor = this.selectColor;
      selectedTreeNode.ForeColor = Color.White;
    }

    private void ClearProgramButton_Click(object sender, System.EventArgs e)
    {
      WarningMessage.Text = "";
      // Returns to the starting state of the root plus one NoOp.
      ResetProgramTree(true);
    }
  }
}
