/*
 * DeaCCR prepares a Dea for the CCR task types. It replaces the base ideal matrix with a countDmu
 * × countVar array and keeps _inx2, an index array per DMU.
 */
namespace DeaLibDN {
partial class DeaCCR : Dea {
	unsafe public DeaCCR(int/*nint*/ countDmu, int/*nint*/ countVar, C2DArray* vals) : base(countDmu, countVar, vals) {
		bool leave = true;
		try {
		C2DArray* pFArr;
		if((pFArr = _ideals) != null)
		{
			double* n;
			if((n = pFArr->member) != null)
				NativeCore.delete(n);
			NativeCore.delete(pFArr);
		}
		// If an exception occurs, the inner finally frees this header and the outer finally
		// disposes the base task.
		pFArr = (C2DArray*)NativeCore.@new((uint)sizeof(C2DArray));
		bool leave1 = true;
	try {
		if(pFArr != null) {
			int/*nint*/ tCols, tRows;
			tCols = _countVar;
			tRows = _countDmu;
			pFArr->nrows = (uint)tRows;
			pFArr->ncols = (uint)tCols;
			uint size = (uint)(tRows * tCols);
			uint calculate;
			// The byte count is eight times the element count, and it is clamped to uint max when
			// the product would not fit. Example: 10 × 3 = 30 elements gives 240 bytes.
			if(size <= 536870911u) calculate = (size << 3); else calculate = 4294967295u;
			pFArr->member = (double*)NativeCore.@new(calculate);
			_ideals = pFArr;
			}else
				_ideals = null;
		leave1 = false;
		}finally { if(leave1) { NativeCore.delete(pFArr); } }
		leave = false;
		}finally { if(leave) { base.Dispose(true); } }
	}

	public void setInx2(int[] inxs)
	{
		_inx2 = inxs;
	}
	/// <summary>
	/// Default mapping is the identity, for example 3 DMUs give {0,1,2}.
	/// </summary>
	public void makeInx2Def()
	{
		int i;
		_inx2 = new int[_countDmu];
		for(i = 0; i < _inx2.Length; i++)
		{
			_inx2[i] = i;
		}
	}
	int[] _inx2;
	}
}
