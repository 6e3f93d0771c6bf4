/*
 * Keeps a fixed number of user calculations, each combining two factors. A factor can be a
 * measured value from a communication target, a constant, or the result of another calculation.
 * Before a calculation runs, StandbyCalculation refreshes its factors through
 * UpdateCalculationFactor, which prepares and executes any referenced calculations recursively;
 * m_StandbyNos holds the calculations currently being prepared, so a reference cycle is not
 * entered again. Empty slots are filled on demand by GetCalcOperation with an off operation. The
 * operation array is XML-serialized; targets and working state are not.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace EvnoVia
{
	[Serializable]
	public class Calculator
	{
		/// <summary>
		/// Enum values double as indexes: String2OpeType maps a position in m_OperationsStrings
		/// directly to an enum value. NUM equals 8, the count of real types.
		/// </summary>
		public enum OpeType
		{
			NONE,
			PLUS,
			MINUS,
			MULTI,
			DIV,
			EFF,
			A2divB,
			AdivB2,
			NUM
		}

		[XmlIgnore]
		public CCommTargets m_CommTargets;

		[XmlIgnore]
		public const int TARGET_CALC = 1000;

		[XmlIgnore]
		public const int TARGET_CONST = 1100;

		/// <summary>
		/// Every concrete operation class is listed so that XmlSerializer can write and read the
		/// derived type held in each slot; null slots are allowed.
		/// </summary>
		[XmlArrayItem(typeof(CalcOperationBase), IsNullable = true)]
		[XmlArrayItem(typeof(CalcurationOff), IsNullable = true)]
		[XmlArrayItem(typeof(CalcurationPlus), IsNullable = true)]
		[XmlArrayItem(typeof(CalcurationMinus), IsNullable = true)]
		[XmlArrayItem(typeof(CalcurationMulti), IsNullable = true)]
		[XmlArrayItem(typeof(CalcurationDiv), IsNullable = true)]
		[XmlArrayItem(typeof(CalcurationPowerEfficient), IsNullable = true)]
		[XmlArrayItem(typeof(Calcuration_A2divB), IsNullable = true)]
		[XmlArrayItem(typeof(Calcuration_AdivB2), IsNullable = true)]
		[XmlArray(IsNullable = true)]
		public CalcOperationBase[] m_Operations;

		/// <summary>
		/// Filled lazily by GetOperationStrings. String2OpeType and OpeType2String index it
		/// directly, so GetOperationStrings must run before either of them.
		/// </summary>
		[XmlIgnore]
		public string[] m_OperationsStrings;

		/// <summary>
		/// The default of 8 applies to the parameterless constructor used by deserialization; a
		/// stored value then replaces it.
		/// </summary>
		public int m_CalcNum = 8;

		/// <summary>
		/// Can be null after deserialization, because field initializers are skipped;
		/// StandbyCalculation recreates it.
		/// </summary>
		[NonSerialized]
		private HashSet<int> m_StandbyNos = new HashSet<int>();

		public bool Operating { get; set; }

		public string[] GetOperationStrings()
		{
			if (m_OperationsStrings == null)
			{
				// Builds one string per OpeType from NONE to AdivB2 through the int overload,
				// independent of m_CalcNum.
				int num = 8;
				m_OperationsStrings = new string[num];
				for (int i = 0; i < num; i++)
				{
					CalcOperationBase calcOperationBase = CreateOperation(0, null, i, null);
					m_OperationsStrings[i] = calcOperationBase.m_OperationString;
				}
			}
			return m_OperationsStrings;
		}

		public Calculator()
		{
			CreateOperations();
		}

		public Calculator(int calc_num = 8, CCommTargets CommTargets = null)
		{
			m_CalcNum = calc_num;
			m_CommTargets = CommTargets;
			CreateOperations();
		}

		/// <summary>
		/// Run after loading. It attaches targets only when none are set and grows the slot array
		/// when it is shorter than calc_num; it never shrinks it.
		/// </summary>
		public void Repair(int calc_num, CCommTargets comm_targets)
		{
			if (m_CommTargets == null)
			{
				m_CommTargets = comm_targets;
			}
			if (m_CalcNum < calc_num || m_Operations == null || m_Operations.GetLength(0) < calc_num)
			{
				m_CalcNum = calc_num;
				CreateOperations();
			}
		}

		/// <summary>
		/// Three cases. A null or empty array, or renew_force, gives all-null slots. A shorter
		/// array is copied into a longer one; for example, 4 saved operations with m_CalcNum 8 keep
		/// slots 0 to 3 and leave 4 to 7 null. A longer array is left untouched.
		/// </summary>
		public void CreateOperations(bool renew_force = false)
		{
			if (m_Operations == null || !(m_Operations.GetLength(0) > 0) || renew_force)
			{
				m_Operations = new CalcOperationBase[m_CalcNum];
				for (int i = 0; i < m_CalcNum; i++)
				{
					m_Operations[i] = null;
				}
			}
			else if (m_Operations.GetLength(0) < m_CalcNum)
			{
				CalcOperationBase[] operations = m_Operations;
				int num = m_Operations.GetLength(0);
				m_Operations = new CalcOperationBase[m_CalcNum];
				Array.Copy(operations, m_Operations, num);
			}
			Operating = false;
		}

		/// <summary>
		/// An index outside the target collection is caught and yields null.
		/// </summary>
		private CCommTarget GetCommTarget(int target_no)
		{
			CCommTarget result = null;
			try
			{
				if (m_CommTargets != null)
				{
					result = m_CommTargets.m_CommTarget[target_no];
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("Calculator.GetCommTarget():" + ex.Message + "\n" + ex.TargetSite);
			}
			return result;
		}

		public void RegistOperation(int ope_no, CalcFactor factor1, OpeType ope_type, CalcFactor factor2)
		{
			// Prepares the operation being replaced; the new operation then starts with no result.
			StandbyCalculation(ope_no);
			m_Operations[ope_no] = CreateOperation(ope_no, factor1, ope_type, factor2);
		}

		public CalcOperationBase CreateOperation(int ope_no, CalcFactor factor1, OpeType ope_type, CalcFactor factor2)
		{
			CalcOperationBase calcOperationBase;
			switch (ope_type)
			{
			case OpeType.PLUS:
				calcOperationBase = new CalcurationPlus(factor1, factor2);
				break;
			case OpeType.MINUS:
				calcOperationBase = new CalcurationMinus(factor1, factor2);
				break;
			case OpeType.MULTI:
				calcOperationBase = new CalcurationMulti(factor1, factor2);
				break;
			case OpeType.DIV:
				calcOperationBase = new CalcurationDiv(factor1, factor2);
				break;
			case OpeType.EFF:
				calcOperationBase = new CalcurationPowerEfficient(factor1, factor2);
				break;
			case OpeType.A2divB:
				calcOperationBase = new Calcuration_A2divB(factor1, factor2);
				break;
			case OpeType.AdivB2:
				calcOperationBase = new Calcuration_AdivB2(factor1, factor2);
				break;
			default:
				calcOperationBase = new CalcurationOff(factor1, factor2);
				break;
			}
			// Ids are one-based, so slot 0 becomes "CAL1".
			calcOperationBase.m_IdString = "CAL" + (ope_no + 1).ToString();
			return calcOperationBase;
		}

		public CalcOperationBase CreateOperation(int ope_no, CalcFactor factor1, int ope_type_int, CalcFactor factor2)
		{
			// There is no range check: an out-of-range number falls to the default branch and
			// creates an off operation.
			OpeType ope_type = (OpeType)ope_type_int;
			return CreateOperation(ope_no, factor1, ope_type, factor2);
		}

		public bool UpdateOperation(int calc_no, OpeType ope_type)
		{
			bool result = false;
			try
			{
				// For a valid index, GetCalcOperation fills an empty slot, so factors are normally
				// carried over.
				CalcOperationBase calcOperation = GetCalcOperation(calc_no);
				CalcFactor calcFactor = null;
				CalcFactor calcFactor2 = null;
				if (calcOperation != null)
				{
					calcFactor = calcOperation.m_Factor1;
					calcFactor2 = calcOperation.m_Factor2;
				}
				RegistOperation(calc_no, calcFactor, ope_type, calcFactor2);
				CalcOperationBase calcOperation2 = GetCalcOperation(calc_no);
				// The new object starts with its own defaults, so the enable, file-save and label
				// settings are copied over.
				if (calcOperation2 != null && calcOperation != null)
				{
					calcOperation2.m_ExecEnable = calcOperation.m_ExecEnable;
					calcOperation2.m_FileSaveEnable = calcOperation.m_FileSaveEnable;
					calcOperation2.m_InfoString = calcOperation.m_InfoString;
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("Calculator.UpdateOperation():" + ex.Message + "\n" + ex.TargetSite);
			}
			return result;
		}

		public OpeType String2OpeType(string ope_string)
		{
			OpeType result = OpeType.NONE;
			// An unknown string maps to NONE.
			int num = Array.IndexOf(m_OperationsStrings, ope_string);
			if (num >= 0)
			{
				result = (OpeType)num;
			}
			return result;
		}

		public string OpeType2String(OpeType ope_type)
		{
			string result = m_OperationsStrings[0];
			int num = (int)ope_type;
			// Out-of-range types fall back to the first string.
			if (num >= 0 && num < 8)
			{
				result = m_OperationsStrings[num];
			}
			return result;
		}

		public CalcOperationBase GetCalcOperation(int no)
		{
			CalcOperationBase result = null;
			try
			{
				// Indexes at or above the slot count give null. A negative index throws, is
				// caught, and also gives null.
				if (no < m_CalcNum && no < m_Operations.GetLength(0))
				{
					if (m_Operations[no] == null)
					{
						RegistOperation(no, null, OpeType.NONE, null);
					}
					result = m_Operations[no];
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("Calculator.GetCalcOperation():" + ex.Message + "\n" + ex.TargetSite);
			}
			return result;
		}

		public bool SetCalcFactor(int no, CalcFactor factor1 = null, CalcFactor factor2 = null)
		{
			bool result = false;
			try
			{
				CalcOperationBase calcOperation = GetCalcOperation(no);
				if (calcOperation != null)
				{
					// Passing null clears a factor; both factors are always replaced together.
					calcOperation.m_Factor1 = factor1;
					calcOperation.m_Factor2 = factor2;
					calcOperation.ResetUnitStringManual();
					result = true;
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("Calculator.SetCalcFactor():" + ex.Message + "\n" + ex.TargetSite);
			}
			return result;
		}

		/// <summary>
		/// Refreshes both factors and then checks the execution condition. If the check fails, or
		/// anything throws, the finally block clears the operation's result, so no stale value
		/// remains.
		/// </summary>
		public bool StandbyCalculation(int no, bool allow_comm = false)
		{
			bool result = false;
			CalcOperationBase calcOperationBase = m_Operations[no];
			if (m_StandbyNos == null)
			{
				m_StandbyNos = new HashSet<int>();
			}
			// entered is true only for the call that added no. A nested call for the same number
			// leaves the set unchanged, so only the outermost call removes it.
			bool entered = m_StandbyNos.Add(no);
			try
			{
				if (calcOperationBase != null)
				{
					bool flag = allow_comm;
					CalcFactor factor = calcOperationBase.m_Factor1;
					CalcFactor factor2 = calcOperationBase.m_Factor2;
					// When both factors come from the same target, only the second factor's
					// refresh gets allow_comm, so that target is contacted once per call.
					if (factor != null && factor2 != null && factor.m_TargetNo == factor2.m_TargetNo)
					{
						allow_comm = false;
					}
					if (factor != null)
					{
						UpdateCalculationFactor(factor, allow_comm);
					}
					allow_comm = flag;
					if (factor2 != null)
					{
						// A calculation used as the second factor is executed again even when it
						// already has a result; as the first factor, an existing result is reused.
						bool force_calc = true;
						UpdateCalculationFactor(factor2, allow_comm, force_calc);
					}
					if (m_Operations[no] != null)
					{
						result = m_Operations[no].CheckExecCondition();
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("Calculator.StandbyCalclation():" + ex.Message + "\n" + ex.TargetSite);
			}
			finally
			{
				if (!result && m_Operations[no] != null)
				{
					m_Operations[no].ClearResult();
				}
				if (entered)
				{
					m_StandbyNos.Remove(no);
				}
			}
			return result;
		}

		/// <summary>
		/// Handles calculation, constant and measurement factors. The return value, computed in
		/// finally, reports whether the factor holds a value afterwards, even after an exception.
		/// </summary>
		public bool UpdateCalculationFactor(CalcFactor factor, bool allow_comm = false, bool force_calc = false)
		{
			bool result = false;
			try
			{
				if (factor != null)
				{
					if (factor.IsCalcFactor)
					{
						int grp_no = factor.m_GrpNo;
						bool flag = false;
						// A referenced calculation runs recursively when it has no result; one
						// already being prepared further up is not entered again.
						if (m_Operations[grp_no].m_Result == null || m_Operations[grp_no].m_Result.m_Exp3Value == null)
						{
							flag = true;
						}
						else if (force_calc)
						{
							flag = true;
						}
						if (flag && m_StandbyNos != null && m_StandbyNos.Contains(grp_no))
						{
							flag = false;
						}
						if (flag)
						{
							// In a cycle, for example CAL1 uses CAL2 and CAL2 uses CAL1, preparing
							// CAL1 prepares CAL2, which then takes CAL1's existing result instead
							// of recursing. If that result is null, the exception is caught and
							// the factor reports no value.
							StandbyCalculation(grp_no, allow_comm);
							m_Operations[grp_no].ExecOperation();
						}
						// Copies the referenced result after execution; for example, CAL3 = CAL1 +
						// x first runs CAL1 when it has no result.
						factor.m_Exp3Value = m_Operations[grp_no].m_Result.m_Exp3Value;
						factor.UpdateValue(factor.m_TargetNo);
					}
					else if (factor.IsConstFactor)
					{
						factor.UpdateValue(factor.m_TargetNo);
					}
					else if (factor.IsMeasFactor)
					{
						// May be null when the target number is out of range.
						CCommTarget comm_target = GetCommTarget(factor.m_TargetNo);
						factor.UpdateValue(factor.m_TargetNo, comm_target, allow_comm);
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("Calculator.StandbyCalculation():" + ex.Message + "\n" + ex.TargetSite);
			}
			finally
			{
				result = factor != null && factor.m_Exp3Value != null;
			}
			return result;
		}

		/// <summary>
		/// An empty slot is left unchanged but still returns true; only an exception returns false.
		/// </summary>
		public bool SetCalcEnable(int no, bool enable)
		{
			bool result = true;
			try
			{
				if (m_Operations[no] != null)
				{
					m_Operations[no].m_ExecEnable = enable;
				}
			}
			catch (Exception ex)
			{
				result = false;
				Console.WriteLine("Calculator.SetCalcEnable():" + ex.Message + "\n" + ex.TargetSite);
			}
			return result;
		}

		public bool SetFileSaveEnable(int no, bool enable)
		{
			bool result = true;
			try
			{
				if (m_Operations[no] != null)
				{
					m_Operations[no].m_FileSaveEnable = enable;
				}
			}
			catch (Exception ex)
			{
				result = false;
				Console.WriteLine("Calculator.SetFileSaveEnable():" + ex.Message + "\n" + ex.TargetSite);
			}
			return result;
		}

		public bool ExecAllCalc()
		{
			bool result = true;
			try
			{
				// Operating stays true for the whole pass and is reset in finally. An exception
				// stops the remaining slots. A calculation that references a later one can run
				// that one during its own preparation, so it may execute twice in one pass.
				Operating = true;
				for (int i = 0; i < m_CalcNum; i++)
				{
					CalcOperationBase calcOperationBase = m_Operations[i];
					// A null slot is skipped so later calculations still run.
					if (calcOperationBase != null && calcOperationBase.m_ExecEnable)
					{
						StandbyCalculation(i);
						calcOperationBase.ExecOperation();
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("Calculator.ExecAllCalc():" + ex.Message + "\n" + ex.TargetSite);
			}
			finally
			{
				Operating = false;
			}
			return result;
		}

		/// <summary>
		/// Marks as calculation factors, in their targets, the measurement items used by each
		/// enabled calculation. Empty slots get filled as a side effect of GetCalcOperation.
		/// </summary>
		public void UpdateFactorCommSetting()
		{
			if (m_CommTargets == null)
			{
				return;
			}
			for (int i = 0; i < m_CalcNum; i++)
			{
				CalcOperationBase calcOperation = GetCalcOperation(i);
				if (calcOperation == null || !calcOperation.Enable)
				{
					continue;
				}
				for (int j = 0; j < calcOperation.m_FactNum; j++)
				{
					CalcFactor factor = calcOperation.GetFactor(j);
					if (factor == null)
					{
						continue;
					}
					CCommTarget commTarget = factor.m_CommTarget;
					if (commTarget != null)
					{
						CMeasItem measItem = commTarget.GetMeasItem(factor.m_GrpNo, factor.m_ItemNo);
						if (measItem != null)
						{
							measItem.SetCalcFactorSetting(CheckState.Checked, factor.m_ChNo, factor.m_TypeNo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Clears the calculation marks on every target, the counterpart of
		/// UpdateFactorCommSetting.
		/// </summary>
		public void ClearFactorCommSetting()
		{
			if (m_CommTargets == null)
			{
				return;
			}
			for (int i = 0; i < m_CommTargets.m_TargetNum; i++)
			{
				CCommTarget cCommTarget = m_CommTargets.m_CommTarget[i];
				if (cCommTarget != null)
				{
					cCommTarget.ClearCalcCommSetting();
				}
			}
		}

		public void SetLabelString(int no, string label_string)
		{
			CalcOperationBase calcOperation = GetCalcOperation(no);
			if (calcOperation != null)
			{
				calcOperation.m_InfoString = label_string;
			}
		}

		public void SetManualUnitString(int no, string unit_string)
		{
			CalcOperationBase calcOperation = GetCalcOperation(no);
			if (calcOperation != null)
			{
				calcOperation.m_UnitStringManual = unit_string;
			}
		}

		public string GetCalcDataCsvString()
		{
			string text = string.Empty;
			try
			{
				string csvDelim = NumStringUtility.GetCsvDelim();
				for (int i = 0; i < m_CalcNum; i++)
				{
					CalcOperationBase calcOperation = GetCalcOperation(i);
					if (calcOperation.Enable && calcOperation.m_FileSaveEnable)
					{
						string csvString = calcOperation.GetCsvString();
						// Each included value is preceded by the delimiter, so with "," and two
						// values the text is ",v1,v2", ready to append to a row; with none it
						// stays empty.
						text = text + csvDelim + csvString;
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("Calculator.GetCalcDataCsvString():" + ex.Message + "\n" + ex.TargetSite);
			}
			return text;
		}

		/// <summary>
		/// Uses the same condition as GetCalcDataCsvString, so it matches the number of fields
		/// written there.
		/// </summary>
		public int FileSaveCalcNum
		{
			get
			{
				int num = 0;
				for (int i = 0; i < m_CalcNum; i++)
				{
					CalcOperationBase calcOperation = GetCalcOperation(i);
					if (calcOperation != null && calcOperation.Enable && calcOperation.m_FileSaveEnable)
					{
						num++;
					}
				}
				return num;
			}
		}

		/// <summary>
		/// Returns true when any other calculation uses calc_no as a calculation factor.
		/// </summary>
		public bool CheckRelation(int calc_no)
		{
			bool result = false;
			for (int i = 0; i < m_CalcNum; i++)
			{
				if (i == calc_no)
				{
					continue;
				}
				CalcOperationBase calcOperation = GetCalcOperation(i);
				for (int j = 0; j < calcOperation.m_FactNum; j++)
				{
					CalcFactor factor = calcOperation.GetFactor(j);
					if (factor != null && factor.IsCalcFactor && factor.m_GrpNo == calc_no)
					{
						result = true;
						// Setting i past the end together with break leaves both loops at the
						// first match.
						i = m_CalcNum;
						break;
					}
				}
			}
			return result;
		}
	}
}
