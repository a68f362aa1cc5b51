namespace DeaLibDN
{
	/// <summary>
	/// Task types; the numbers match DEA.DeaTaskType, super types are the plain ones plus 10.
	/// </summary>
	public enum TaskTypeE
	{
		tteInputBCC = 0, tteOutputBCC = 1, tteAdditional = 2, tteInputCCR = 3, tteOutputCCR = 4,
		tteInputCCRMix = 5, tteOutputCCRMix = 6,
		tteInputBCCSuper = 10, tteOutputBCCSuper = 11, tteAdditionalSuper = 12, tteInputCCRSuper = 13, tteOutputCCRSuper = 14
	}

	/// <summary>
	/// Out: the oriented side, scaled by the score; Link: the oriented side, not scaled; In: the other side.
	/// </summary>
	public enum VarType
	{
		tVarTypeIn = 0, tVarTypeOut, tVarTypeLink
	}

	/// <summary>Minimise for input orientation, maximise for output orientation.</summary>
	public enum TargetFuncType
	{
		tftMinimise = 0, tftMaximise = 1
	}

	/// <summary>Row-major matrix of doubles.</summary>
	unsafe internal struct C2DArray
	{
		public uint nrows;
		public uint ncols;
		public double* member;
	}

	/// <summary>
	/// One constraint row of the envelopment LP: column col of the data (col &lt; 0: the BCC row
	/// sum(lambda) = 1). The evaluated unit's value is read from data.
	/// </summary>
	unsafe internal struct CVar
	{
		public int col;
		public VarType type;
		public C2DArray* data;
	}

	/// <summary>
	/// Simplex task: nrows constraint rows of ncols entries (right-hand side last); x receives the
	/// ncols - 1 variable values at the optimum.
	/// </summary>
	unsafe internal struct CSimplex
	{
		public int nrows;
		public int ncols;
		public double* x;
	}
}
