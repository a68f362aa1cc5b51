/*
 * DeaCtrl is the caller-facing controller. It owns two native data matrices and a list of variable
 * types. Run picks a Dea subclass from the task type, loads the right matrix into it through a
 * native loader, solves, and keeps the result arrays that getEff and IsDmuBig read. setDimTask
 * must come before setDimData2 because the column count is copied from _data. Mixed CCR tasks need
 * setInxData2 before Run.
 */
namespace DeaLibDN {
using System;
using System.Collections.Generic;
#pragma warning disable 1591

/// <summary>
/// The Main Control Class
/// </summary>
public partial class DeaCtrl : IDisposable {
	unsafe C2DArray*	_data;		// -> Following / Previous
	unsafe C2DArray*	_data2;	// -> Current
	TaskTypeE			_tt;
	List<VarType>		_vtypes;

	unsafe C2DArray*	_Lamb;
	unsafe double*		_Eff;
	unsafe int*			_flags;
	unsafe C2DArray*	_Ideal;
	bool[]				_forCalc;
	int[]				_inx2;


	/// <summary>
	/// Constructor
	/// </summary>
	unsafe public DeaCtrl() {
		// The task type defaults to input BCC. Both matrices start as empty 0×0 headers, since
		// setDimTask and setDimData2 write into them without a null check.
		_tt = TaskTypeE.tteInputBCC;
		_vtypes = new List<VarType>();

		_Lamb = null;
		_Eff = null;
		_Ideal = null;
		_flags = null;
		
		C2DArray* tmp;
		tmp = (C2DArray*)NativeCore.@new((uint)sizeof(C2DArray));
		bool leave = true;
		try
		{
			if(tmp != null)
			{
				tmp->nrows = 0;
				tmp->ncols = 0;
				tmp->member = null;
			}
			_data = tmp;
			leave = false;
		}finally { if(leave) { NativeCore.delete(tmp); } }
		tmp = (C2DArray*)NativeCore.@new((uint)sizeof(C2DArray));
		leave = true;
		try
		{
			if(tmp != null)
			{
				tmp->nrows = 0;
				tmp->ncols = 0;
				tmp->member = null;
			}
			_data2 = tmp;
			leave = false;
		}finally { if(leave) { NativeCore.delete(tmp); } }
		_forCalc = null;
	}

	/// <summary>
	/// Releases only the two data matrices. Result arrays are released by clearArr.
	/// </summary>
	unsafe void freeData() {
		C2DArray* pFArr;
		if((pFArr = _data) != null)
		{
			double* n;
			if((n = pFArr->member) != null)
				NativeCore.delete(n);
			NativeCore.delete(pFArr);
		}
		if((pFArr = _data2) != null)
		{
			double* n;
			if((n = pFArr->member) != null)
				NativeCore.delete(n);
			NativeCore.delete(pFArr);
		}
	}

	unsafe void clearArr()
	{
		C2DArray* pFArr;
		double* n;

		// Each result pointer is set to null once freed, so getEff returns 0 and IsDmuBig returns
		// false until a later Run succeeds.
		if((pFArr = _Lamb) != null)
		{
			if((n = pFArr->member) != null)
				NativeCore.delete(n);
			NativeCore.delete(pFArr);
			_Lamb = null;
		}
		if(_Eff != null)
		{
			NativeCore.delete(_Eff);
			_Eff = null;
		}
		if(_flags != null)
		{
			NativeCore.delete(_flags);
			_flags = null;
		}
		if((pFArr = _Ideal) != null)
		{
			if((n = pFArr->member) != null)
				NativeCore.delete(n);
			NativeCore.delete(pFArr);
			_Ideal = null;
		}
	}

	/// <summary>
	/// With no mask set by the caller, or one shorter than _data, every DMU of _data is calculated.
	/// </summary>
	unsafe void CheckForCalc()
	{
		if(_forCalc == null || _forCalc.Length < (int)_data->nrows)
		{
			int i;
			_forCalc = new bool[_data->nrows];
			for(i = 0; i < _forCalc.Length; i++)
			{
				_forCalc[i] = true;
			}
		}
	}

	unsafe void buildForCalc()
	{
		int i;
		// The mask has one entry per _data row, so _inx2 must hold at least that many entries. A
		// negative index skips the DMU, for example {0,-1,2} becomes {true,false,true}.
		_forCalc = new bool[_data->nrows];
		for(i = 0; i < _forCalc.Length; i++)
		{
			if(_inx2[i] < 0)
			{
				_forCalc[i] = false;
			}
			else
			{
				_forCalc[i] = true;
			}
		}
	}

	//
	// *********************** Properties ********
	//
	/// <summary>Set property</summary>
	public void put_TaskType(TaskTypeE newVal) {
		_tt = newVal;
	}

	//
	// *********************** Public methods *********
	// 

	/// <summary>
	/// Reset Data buffer and resize row/column (countDmu x countVar)
	/// </summary>
	unsafe public void setDimTask(int countDmu, int countVar) {
		C2DArray* pFArr = _data;
		// Resizing clears the variable types, so addVarType has to be called again for the new
		// columns.
		pFArr->nrows = (uint)countDmu;
		pFArr->ncols = (uint)countVar;
		double* n;
		if((n = pFArr->member) != null)
			NativeCore.delete(n);
		uint size = (uint)(countDmu * countVar);
		uint calculate;
		if(size <= 536870911u) calculate = (size << 3); else calculate = 4294967295u;
		pFArr->member = (double*)NativeCore.@new(calculate);
		_vtypes.Clear();
	}

	unsafe public void setDimData2(int countDmu)
	{
		C2DArray* pFArr;
		double* n;
		// Rows come from the argument, but columns are taken from _data.
		int/*nint*/ tCols = (int)_data->ncols;
		uint size;
		uint calculate;

		pFArr = _data2;
		pFArr->nrows = (uint)countDmu;
		pFArr->ncols = (uint)tCols;
		if((n = pFArr->member) != null)
			NativeCore.delete(n);
		size = (uint)(tCols * countDmu);
		if(size <= 536870911u) calculate = (size << 3); else calculate = 4294967295u;
		pFArr->member = (double*)NativeCore.@new(calculate);
	}


	/// <summary>
	/// Run task for all DMU
	/// If out of memory, throw exception
	/// </summary>
	/// <returns>0 if OK, </returns>

	unsafe public int Run()
	{
		// Results from the previous run are freed first.
		clearArr();
		C2DArray* pFArr = _data;
		// BCC forms get one variable beyond the data columns. CCR forms get the column count
		// itself.
		int/*nint*/ nVars = (int)pFArr->ncols + 1;

		Dea deaE = null;
		DeaCCR deaCCR;
		TaskTypeE tt = _tt;
		int returnValue;
		// Relies on the enum order. Super types sit at or above tteInputBCCSuper, and those below
		// tteInputCCRSuper use the BCC form.
		if(tt >= TaskTypeE.tteInputBCCSuper)
		{
			if(tt < TaskTypeE.tteInputCCRSuper)
				deaE = new DeaSuper((int)pFArr->nrows, nVars, pFArr);
			else
				deaE = new DeaCCRSuper((int)pFArr->nrows, nVars - 1, pFArr);
			// Moves a super type down by a fixed offset, so tteInputBCCSuper becomes tteInputBCC
			// and the switch picks the plain loader.
			tt -= TaskTypeE.tteInputBCCSuper - TaskTypeE.tteInputBCC;
		}
		else if(tt < TaskTypeE.tteInputCCR)
		{
			deaE = new Dea((int)pFArr->nrows, nVars, pFArr);
		}
		else
		{
			deaCCR = new DeaCCR((int)pFArr->nrows, nVars - 1, pFArr);
			// Plain CCR uses the identity index. Mixed CCR takes the caller's _inx2 and builds the
			// mask from it.
			if(tt < TaskTypeE.tteInputCCRMix)
			{
				deaCCR.makeInx2Def();
			}
			else
			{
				deaCCR.setInx2(_inx2);
				buildForCalc();
			}
			deaE = deaCCR;
		}
		switch(tt)
		{
			// Mixed types load _data2 rather than _data. tteAdditional loads nothing.
			case TaskTypeE.tteInputBCC:
				NativeCore.loadInputBCC(_vtypes, _data, deaE);
				break;
			case TaskTypeE.tteOutputBCC:
				NativeCore.loadOutputBCC(_vtypes, _data, deaE);
				break;
			case TaskTypeE.tteAdditional:
				break;
			case TaskTypeE.tteInputCCR:
				NativeCore.loadInputCCR(_vtypes, _data, deaE);
				break;
			case TaskTypeE.tteOutputCCR:
				NativeCore.loadOutputCCR(_vtypes, _data, deaE);
				break;
			case TaskTypeE.tteInputCCRMix:
				NativeCore.loadInputCCR(_vtypes, _data2, deaE);
				break;
			case TaskTypeE.tteOutputCCRMix:
				NativeCore.loadOutputCCR(_vtypes, _data2, deaE);
				break;
		}
		// If no usable mask exists, every DMU is marked for calculation.
		CheckForCalc();
		deaE.setForCalc(_forCalc);
		if(tt == TaskTypeE.tteInputCCRMix || tt == TaskTypeE.tteOutputCCRMix)
			_forCalc = null;
		returnValue = deaE.run();
		// On success, ownership of the result arrays moves here and clearArr frees them later.
		if(returnValue == 0)
		{
			_Lamb = deaE.Lamb();
			_Ideal = deaE.Ideal();
			_Eff = deaE.Eff();
			_flags = deaE.flags();
		}
		else
		{
			deaE.clearMem();
		}
		if(deaE != null)
			((IDisposable)deaE).Dispose();
		return returnValue;
	}

	public void addVarType(VarType var_t) {
		_vtypes.Add(var_t);
	}

	/// <summary>
	/// inxDmu is not range-checked, so it must be below the DMU count of the last successful run.
	/// </summary>
	unsafe public double getEff(int inxDmu) {
		double tmp;
		double* pDbl = _Eff;
		if(pDbl != null)
			tmp = pDbl[inxDmu];
		else
			tmp = 0;
		return tmp;
	}
	unsafe public bool IsDmuBig(int inxDmu) {
		bool tmp = default;
		int* pInt = _flags;
		// A DMU counts as "big" only when its simplex code equals 2.
		if(pInt != null)
			tmp = (pInt[inxDmu] == 2);
		return tmp;
	}
	public void setForCalc(bool[] arr)
	{
		_forCalc = arr;
	}
	public void setInxData2(int[] arr)
	{
		_inx2 = arr;
	}
	/// <summary>
	/// Swaps the pointers without copying, so _data2 becomes the data used by Run.
	/// </summary>
	unsafe public void TransformData()
	{
		C2DArray* tmp = _data;
		_data = _data2;
		_data2 = tmp;
	}
	//
	// *********************** Interface IDisposable ********
	//
	virtual protected void Dispose(bool a) {
		if(a) {
			freeData();
		}
	}
	public void Dispose() {
		Dispose(true);
		System.GC.SuppressFinalize(this);
	}
  }
#pragma warning restore 1591
}
