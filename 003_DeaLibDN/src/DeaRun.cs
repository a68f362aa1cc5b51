namespace DeaLibDN {
partial class Dea {
	unsafe CSimplex*	_smplx;
	unsafe double*		_coef;
	unsafe double*		_constr;

	/// <summary>
	/// Allocates the variable slots and the result buffers (zeroed): lambdas countDmu x countDmu,
	/// ideals countDmu x (countVar - 1), efficiencies and simplex codes.
	/// </summary>
	unsafe public Dea(int countDmu, int countVar, C2DArray* vals)
	{
		_countDmu = countDmu;
		_countVar = countVar;
		_vals = vals;
		_mov = TargetFuncType.tftMinimise;
		_vars = (CVar**)NativeCore.@new(bytes(countVar, (uint)sizeof(CVar*)));
		_dmu = newArr(countDmu, countDmu);
		_ideals = newArr(countDmu, countVar - 1);
		_targ = (double*)NativeCore.@new(bytes(countDmu, sizeof(double)));
		_errSmplx = (int*)NativeCore.@new(bytes(countDmu, sizeof(int)));
	}

	/// <summary>Byte count; element counts that would overflow give uint max.</summary>
	static uint bytes(int count, uint size)
	{
		ulong b = (ulong)(uint)count * size;
		return b < 4294967295ul ? (uint)b : 4294967295u;
	}

	unsafe static C2DArray* newArr(int rows, int cols)
	{
		C2DArray* pFArr = (C2DArray*)NativeCore.@new((uint)sizeof(C2DArray));
		pFArr->nrows = (uint)rows;
		pFArr->ncols = (uint)cols;
		pFArr->member = (double*)NativeCore.@new(bytes(rows * cols, sizeof(double)));
		return pFArr;
	}

	/// <summary>Row of the loaded data that holds the evaluated point of unit o.</summary>
	protected virtual int inxEval(int o)
	{
		return o;
	}

	/// <summary>
	/// Solves the envelopment LP for every unit marked in _calced. Columns of a constraint row:
	/// countDmu lambdas, the score, countVar slacks, the right-hand side.
	/// </summary>
	unsafe public int run()
	{
		int o, k, r, iErr;
		int NCol = _countDmu + _countVar + 2, th = _countDmu;
		bool super = this is DeaSuper || this is DeaCCRSuper;
		if(_vars[0] == null)
			return 0;
		_smplx = (CSimplex*)NativeCore.@new((uint)sizeof(CSimplex));
		_smplx->nrows = _countVar;
		_smplx->ncols = NCol;
		_smplx->x = (double*)NativeCore.@new(bytes(NCol, sizeof(double)));
		_coef = (double*)NativeCore.@new(bytes(NCol, sizeof(double)));
		_constr = (double*)NativeCore.@new(bytes(_countVar * NCol, sizeof(double)));
		_coef[th] = 1;
		for(o = 0; o < _countDmu; o++)
		{
			if(!_calced[o])
				continue;
			for(r = 0; r < _countVar; r++)
			{
				CVar* v = _vars[r];
				double* row = _constr + r * NCol;
				for(k = 0; k < NCol; k++)
					row[k] = 0;
				for(k = 0; k < _countDmu; k++)
				{
					if(super && k == o)
						continue;
					row[k] = v->col < 0 ? 1 : _vals->member[k * _vals->ncols + v->col];
				}
				if(v->col < 0)
				{
					row[NCol - 1] = 1;
					continue;
				}
				double xo = v->data->member[inxEval(o) * v->data->ncols + v->col];
				// Rows of the oriented side are <= for input orientation and >= for output.
				bool le = (_mov == TargetFuncType.tftMinimise) == (v->type != VarType.tVarTypeIn);
				row[th + 1 + r] = le ? 1 : -1;
				if(v->type == VarType.tVarTypeOut)
					row[th] = -xo;
				else
					row[NCol - 1] = xo;
			}
			iErr = NativeCore.simplex(_smplx, _coef, (int)_mov, _constr);
			if(iErr == 5)
			{
				if(!Regular(_smplx, _coef, _constr, NCol))
					return 10000;
				iErr = 0;
			}
			_errSmplx[o] = iErr;
			if(iErr != 0)
				continue;
			_targ[o] = _smplx->x[th];
			for(k = 0; k < _countDmu; k++)
				_dmu->member[o * _countDmu + k] = _smplx->x[k];
			for(r = 0; r < _countVar; r++)
			{
				CVar* v = _vars[r];
				if(v->col < 0)
					continue;
				double s = 0;
				for(k = 0; k < _countDmu; k++)
					s += _smplx->x[k] * _vals->member[k * _vals->ncols + v->col];
				_ideals->member[o * _ideals->ncols + v->col] = s;
			}
		}
		return 0;
	}

	/// <summary>
	/// Frees the variables and the simplex task; the result buffers stay (see clearMem).
	/// </summary>
	unsafe public void freeTask()
	{
		int i;
		if(_vars != null)
		{
			for(i = 0; i < _countVar; i++)
				NativeCore.delete(_vars[i]);
			NativeCore.delete(_vars);
			_vars = null;
		}
		if(_smplx != null)
		{
			NativeCore.delete(_smplx->x);
			NativeCore.delete(_smplx);
			_smplx = null;
		}
		NativeCore.delete(_coef);
		_coef = null;
		NativeCore.delete(_constr);
		_constr = null;
	}
}

partial class DeaCCR {
	protected override int inxEval(int o)
	{
		return _inx2[o];
	}
}

/// <summary>
/// Used for the CCR super-efficiency task types: each unit is left out of its own reference set.
/// </summary>
class DeaCCRSuper : DeaCCR {
	unsafe public DeaCCRSuper(int countDmu, int countVar, C2DArray* vals) : base(countDmu, countVar, vals) {
		makeInx2Def();
	}
}

public partial class DeaCtrl {
	unsafe public void setVal(int inxDmu, int inxPrm, double v)
	{
		_data->member[inxDmu * _data->ncols + inxPrm] = v;
	}
	unsafe public void setVal2(int inxDmu, int inxPrm, double v)
	{
		_data2->member[inxDmu * _data2->ncols + inxPrm] = v;
	}
	/// <summary>Returns 0 until a Run succeeds.</summary>
	unsafe public double getIdealVar(int inxDmu, int inxPrm)
	{
		C2DArray* pFArr = _Ideal;
		if(pFArr == null)
			return 0;
		return pFArr->member[inxDmu * pFArr->ncols + inxPrm];
	}
	/// <summary>Returns 0 until a Run succeeds.</summary>
	unsafe public double getLamb(int inxDmu, int inxPeer)
	{
		C2DArray* pFArr = _Lamb;
		if(pFArr == null)
			return 0;
		return pFArr->member[inxDmu * pFArr->ncols + inxPeer];
	}
	/// <summary>True when inxPeer is in the reference set of inxDmu (lambda above 1e-6).</summary>
	public bool IsDmuIdeal(int inxDmu, int inxPeer)
	{
		return getLamb(inxDmu, inxPeer) > 1e-6;
	}
}
}
