namespace AntGP
{
	/// <summary>
	/// The binary tree for storing programs within
	/// </summary>
	public class ProgramNode
	{
		/// <summary>
		/// The binary Left instruction
		/// </summary>
		private ProgramNode left;
		/// <summary>
		/// The Right instruction
		/// </summary>
		private ProgramNode right;
		/// <summary>
		/// The instruction stored within each node
		/// </summary>
		private Tokens.Instruction instruction;

		public ProgramNode()
		{
		}

		/// <summary>
		/// Children are stored by reference, so the nodes passed in become part of this tree.
		/// </summary>
		public ProgramNode(Tokens.Instruction instruction,  ProgramNode leftChild, ProgramNode rightChild)
		{
			this.instruction = instruction;
			this.left = leftChild;
			this.right = rightChild;
		}

		/// <summary>
		/// left branch of the binary tree
		/// </summary>
		public ProgramNode Left
		{
			get
			{
				return left;
			}
			set
			{
				left = value;
			}
		}

		/// <summary>
		/// right branch of the binary tree
		/// </summary>
		public ProgramNode Right
		{
			get
			{
				return right;
			}
			set
			{
				right = value;
			}
		}

		/// <summary>
		/// Programs instruction
		/// </summary>
		public Tokens.Instruction Instruction
		{
			get
			{
				return instruction;
			}
			set
			{
				instruction = value;
			}
		}
	}
}
