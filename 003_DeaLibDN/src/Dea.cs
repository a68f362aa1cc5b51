/*
 * Holds one DEA task's state in native memory: the input matrix, per-DMU arrays for lambdas, ideal
 * points, efficiencies and simplex error codes, the target-function kind and a mask of DMUs to
 * calculate. Native loaders and subclasses fill and read these through the accessor methods.
 * Regular re-solves a simplex problem after small random shifts to its constraints. Dispose(true)
 * hands cleanup to freeTask.
 */
namespace DeaLibDN {
partial class Dea : System.IDisposable {
	unsafe protected CVar**	_vars;
	protected int	/*nint*/ _countDmu;
	protected int	/*nint*/ _countVar;
	unsafe protected C2DArray*	_vals;
	unsafe protected C2DArray*	_dmu;	// Лямбды
	unsafe protected C2DArray*	_ideals;
	unsafe protected double*		_targ;	// Эффективности
	unsafe protected int*			_errSmplx;	// Коды ошибок симплекс метода для DMU
	protected TargetFuncType			_mov;
	protected bool[]			_calced;
	unsafe protected bool Regular(CSimplex* smplx, double* coef, double* constr, int NCol) {
		int/*nint*/ i, j;
		double t = 0.0001, ii;
		int /*nint*/ iErr;
		int /*nint*/ errCount = (_countVar + _countDmu + 2) * _countVar;

		// Seeded from the clock, so each call gets a different sequence of shifts.
		NativeCore.srand((uint)NativeCore._time64(null));
		for(j = 1; j < 100; j++) {
			// Example: with t = 0.0001 and rand() = 16383, ii is about 0.00005. Shifts add up
			// across attempts because constr is never restored.
			ii = (double)NativeCore.rand() / 32767 * t;
			// Touches every NCol-th element starting at NCol-1, which is the last entry of each
			// row, within the first errCount elements.
			for(i = NCol - 1; i < errCount; i += NCol) {
				constr[i] += ii;
			}
			iErr = NativeCore.simplex(smplx, coef, (int)_mov, constr);
			if(iErr == 0) {
				return true;
			} else if(iErr == 5) {
				t *= 2;
			} else {
				return false;
			}
		}
		return false;
	}

	// Функции для SubClasses (start)

	unsafe public void setVar(CVar* @ref, int inx)
	{
		_vars[inx] = @ref;
	}
	/// <summary>
	/// Frees the lambda, ideal, efficiency and error-code arrays. DeaCtrl.Run calls it after a
	/// failed run, because in that case these arrays are not handed over.
	/// </summary>
	unsafe public void clearMem()
	{
		C2DArray* pFArrInt;
		double* n;
		if((pFArrInt = _dmu) != null)
		{
			if((n = pFArrInt->member) != null)
				NativeCore.delete(n);
			NativeCore.delete(pFArrInt);
		}
		if((pFArrInt = _ideals) != null)
		{
			if((n = pFArrInt->member) != null)
				NativeCore.delete(n);
			NativeCore.delete(pFArrInt);
		}
		NativeCore.delete(_targ);
		NativeCore.delete(_errSmplx);
	}

	public void setFuncType(TargetFuncType ftype)
	{
		_mov = ftype;
	}
	unsafe public C2DArray* Ideal()
	{
		return _ideals;
	}
	unsafe public C2DArray* Lamb()
	{
		return _dmu;
	}
	unsafe public double* Eff()
	{
		return _targ;
	}
	unsafe public int* flags()
	{
		return _errSmplx;
	}
	public void setForCalc(bool[] arr)
	{
		_calced = arr;
	}

	// Функции для SubClasses (end)


	virtual protected void Dispose(bool a) {
		if(a) {
			freeTask();
		}
	}
	public void Dispose() {
		Dispose(true);
		System.GC.SuppressFinalize(this);
	}

	}


}
