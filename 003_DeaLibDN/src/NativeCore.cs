namespace DeaLibDN
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Memory, random numbers, time, the model loaders and the simplex solver, all managed.
	/// </summary>
	unsafe internal static class NativeCore
	{
		static uint _seed = 1;

		/// <summary>Zeroed unmanaged block; sizes above int.MaxValue throw OutOfMemoryException.</summary>
		public static void* @new(uint size)
		{
			if(size > int.MaxValue)
				throw new OutOfMemoryException();
			byte* p = (byte*)Marshal.AllocHGlobal((int)(size == 0 ? 1 : size));
			for(uint i = 0; i < size; i++)
				p[i] = 0;
			return p;
		}

		public static void delete(void* p)
		{
			if(p != null)
				Marshal.FreeHGlobal((IntPtr)p);
		}

		public static void srand(uint seed)
		{
			_seed = seed;
		}

		/// <summary>0..32767</summary>
		public static int rand()
		{
			_seed = _seed * 214013u + 2531011u;
			return (int)((_seed >> 16) & 0x7fff);
		}

		/// <summary>Unix seconds.</summary>
		public static long _time64(long* t)
		{
			long s = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			if(t != null)
				*t = s;
			return s;
		}

		/// <summary>Input BCC</summary>
		public static void loadInputBCC(List<VarType> vtypes, C2DArray* data, Dea dea)
		{
			load(vtypes, data, dea, TargetFuncType.tftMinimise, true);
		}

		/// <summary>Output BCC</summary>
		public static void loadOutputBCC(List<VarType> vtypes, C2DArray* data, Dea dea)
		{
			load(vtypes, data, dea, TargetFuncType.tftMaximise, true);
		}

		/// <summary>Input CCR and CCR-Mix</summary>
		public static void loadInputCCR(List<VarType> vtypes, C2DArray* data, Dea dea)
		{
			load(vtypes, data, dea, TargetFuncType.tftMinimise, false);
		}

		/// <summary>Output CCR and CCR-Mix</summary>
		public static void loadOutputCCR(List<VarType> vtypes, C2DArray* data, Dea dea)
		{
			load(vtypes, data, dea, TargetFuncType.tftMaximise, false);
		}

		static void load(List<VarType> vtypes, C2DArray* data, Dea dea, TargetFuncType ftype, bool convex)
		{
			int j;
			dea.setFuncType(ftype);
			for(j = 0; j < (int)data->ncols; j++)
				dea.setVar(newVar(j, vtypes[j], data), j);
			if(convex)
				dea.setVar(newVar(-1, VarType.tVarTypeIn, data), j);
		}

		static CVar* newVar(int col, VarType type, C2DArray* data)
		{
			CVar* v = (CVar*)@new((uint)sizeof(CVar));
			v->col = col;
			v->type = type;
			v->data = data;
			return v;
		}

		/// <summary>
		/// Dense two-phase simplex: minimise (mov 0) or maximise (mov 1) coef * x subject to
		/// smplx->nrows equality rows of constr (smplx->ncols entries, right-hand side last), x &gt;= 0.
		/// Returns 0 at the optimum (x in smplx->x), 2 infeasible, 3 unbounded, 5 when it stalls.
		/// coef and constr are left unchanged.
		/// </summary>
		public static int simplex(CSimplex* smplx, double* coef, int mov, double* constr)
		{
			int m = smplx->nrows, N = smplx->ncols, n = N - 1, w = n + m + 1;
			int i, j, code;
			double[,] t = new double[m + 2, w];
			int[] bas = new int[m];
			double big = 1;
			// Rows m (the task, as a minimisation) and m + 1 (phase 1) hold reduced costs.
			for(i = 0; i < m; i++)
			{
				double sign = constr[i * N + n] < 0 ? -1 : 1;
				for(j = 0; j < n; j++)
					t[i, j] = sign * constr[i * N + j];
				t[i, n + i] = 1;
				t[i, w - 1] = sign * constr[i * N + n];
				bas[i] = n + i;
				big = Math.Max(big, t[i, w - 1]);
				for(j = 0; j < n; j++)
					t[m + 1, j] -= t[i, j];
				t[m + 1, w - 1] -= t[i, w - 1];
			}
			for(j = 0; j < n; j++)
				t[m, j] = mov == (int)TargetFuncType.tftMaximise ? -coef[j] : coef[j];
			code = pivots(t, bas, m, m + 1, n + m);
			if(code != 0)
				return code;
			if(-t[m + 1, w - 1] > 1e-9 * big)
				return 2;
			// Artificials left in the basis at zero are exchanged for a structural column where one exists.
			for(i = 0; i < m; i++)
			{
				if(bas[i] < n)
					continue;
				for(j = 0; j < n; j++)
				{
					if(Math.Abs(t[i, j]) > 1e-9)
					{
						pivot(t, bas, i, j);
						break;
					}
				}
			}
			code = pivots(t, bas, m, m, n);
			if(code != 0)
				return code;
			for(j = 0; j < n; j++)
				smplx->x[j] = 0;
			for(i = 0; i < m; i++)
				if(bas[i] < n)
					smplx->x[bas[i]] = t[i, w - 1];
			return 0;
		}

		/// <summary>
		/// Pivots on objective row obj over the first cols columns until no reduced cost is negative.
		/// Largest-cost rule, Bland's rule after a run of degenerate steps.
		/// </summary>
		static int pivots(double[,] t, int[] bas, int m, int obj, int cols)
		{
			int w = t.GetLength(1), i, j, e, r, iter, degen = 0;
			for(iter = 0; iter < 50 * (m + w); iter++)
			{
				e = -1;
				for(j = 0; j < cols; j++)
				{
					if(t[obj, j] < -1e-10 && (e < 0 || (degen <= m && t[obj, j] < t[obj, e])))
					{
						e = j;
						if(degen > m)
							break;
					}
				}
				if(e < 0)
					return 0;
				r = -1;
				for(i = 0; i < m; i++)
				{
					if(t[i, e] <= 1e-10)
						continue;
					if(r < 0)
					{
						r = i;
						continue;
					}
					double d = t[i, w - 1] / t[i, e] - t[r, w - 1] / t[r, e];
					if(d < -1e-12 || (d <= 1e-12 && bas[i] < bas[r]))
						r = i;
				}
				if(r < 0)
					return 3;
				if(t[r, w - 1] / t[r, e] <= 1e-12)
					degen++;
				else
					degen = 0;
				pivot(t, bas, r, e);
			}
			return 5;
		}

		static void pivot(double[,] t, int[] bas, int r, int e)
		{
			int rows = t.GetLength(0), w = t.GetLength(1), i, j;
			double p = t[r, e];
			for(j = 0; j < w; j++)
				t[r, j] /= p;
			for(i = 0; i < rows; i++)
			{
				double f = t[i, e];
				if(i == r || f == 0)
					continue;
				for(j = 0; j < w; j++)
					t[i, j] -= f * t[r, j];
			}
			bas[r] = e;
		}
	}
}
