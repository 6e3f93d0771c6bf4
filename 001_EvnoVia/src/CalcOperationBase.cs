/*
 * Base for the calculation operations: it holds two operand factors, the number of factors an
 * operation needs, a display string and the result as a CalcFactor whose m_Exp3Value carries the
 * output. Derived classes override ExecOperation to combine the two factors and store the outcome
 * through UpdateResult, which keeps the display format of the previous result. They override
 * ResetUnitString to derive a unit from the factors' units, and m_UnitStringManual, when not
 * empty, takes precedence over it in UnitString. Every class needs a parameterless constructor for
 * XmlSerializer.
 */
using System;
using System.Xml.Serialization;
using EvnoVia.Properties;

namespace EvnoVia
{
    [Serializable]
    public class CalcOperationBase
    {
        // 追加　2016/11/18
        public bool m_ExecEnable;
        public bool m_FileSaveEnable;

        /// <summary>
        /// Virtual so that CalcurationOff can report false whatever m_ExecEnable holds.
        /// </summary>
        public virtual bool Enable
        {
            get
            {
                bool ret = false;
                if (m_ExecEnable)
                {
                    ret = true;
                }
                return ret;
            }
            set
            {
                m_ExecEnable = value;
            }
        }

        // DispSetting.CalcSettingからロード時に取得するので，リストから消しておいた．
        // 代わりに，XmlIgnoreで，シリアライズから除外した．
        [XmlIgnore]
        public string UnitString
        {
            // 空の時はセットしない　2017/04/04
            get { return (m_UnitStringManual != String.Empty) ? m_UnitStringManual : ((m_Result != null && m_Result.m_Exp3Value != null) ? m_Result.m_Exp3Value.m_UnitString : String.Empty); }
            // 結果が正しくないので，直す．2016/09/20
            protected set
            {
                // The setter writes into the result's value and creates an empty Exp3Value if
                // needed; with m_Result null the assignment is dropped. The getter prefers
                // m_UnitStringManual whenever it is not empty.
                if (m_Result != null)
                {
                    if (m_Result.m_Exp3Value == null)
                    {
                        m_Result.m_Exp3Value = new Exp3Value();
                    }
                    m_Result.m_Exp3Value.m_UnitString = value;
                }
            }
        }
        /// <summary>
        /// Number of factors CheckExecCondition requires; the base leaves 0, so the check passes,
        /// while the two-operand classes set 2.
        /// </summary>
        public int m_FactNum = 0;
        public string m_OperationString = string.Empty;
        public string m_IdString = string.Empty;
        public CalcFactor m_Factor1;
        public CalcFactor m_Factor2;
        // m_Resultは，演算部が，後必要な変数を用意してResetするようにしてもらわないといけない．
        // コンストラクタで使うと，中でまだExp3がイニシャライズされていないのでNullReferenceExceptionが発生する．
        public string m_InfoString = string.Empty;
        // 対数などの計算結果単位を補正演算後にも保つ為に使用、2017/04/04
        public string m_UnitStringManual = String.Empty;
        /// <summary>
        /// Format source for UpdateResult when the result has no value yet, e.g. right after
        /// ClearResult.
        /// </summary>
        public Exp3Value m_ResultValueBkup = new Exp3Value();
        /// <summary>
        /// The initializer creates an empty CalcFactor; ClearResult nulls its value but keeps the
        /// factor itself.
        /// </summary>
        public CalcFactor m_Result = new CalcFactor();

        // defualtコンストラクタを演算子全部で用意しないと，XMLSerializerが
        // うまく動かない様子．クラス間に既存の実装では依存が発生しているので，
        // 簡単に実施する方法がない．
        public CalcOperationBase()
        {
        }

        /// <summary>
        /// ResetUnitString is virtual, so the derived override runs here after the factors are
        /// assigned but before the derived constructor body calls Initialize.
        /// </summary>
        public CalcOperationBase(CalcFactor fact1 = null, CalcFactor fact2 = null)
        {
            m_Factor1 = fact1;
            m_Factor2 = fact2;
            this.UnitString = string.Empty;
            ResetUnitString();
            ResetUnitStringManual();
        }

        // この関数は，チェンジで派生クラスのインスタンス演算ファクタに変更しない限りは，
        // 派生クラスのインスタンス実施される．
        // 全ての要素が必要
        // fact1, fact2, で演算しているのだが，必要数をこのクラスが知っているので，
        // 基準単位が一個だけのとき以外の演算はできないのだが，ExecOperationは外から
        // factor1,2を入れるので，要素数が違っていてもエラーにならない．
        public bool CheckExecCondition()
        {
            // This checks the stored factor fields, not the arguments given to ExecOperation;
            // GetFactor maps 0 to m_Factor1 and 1 to m_Factor2, so with m_FactNum 2 both must be
            // non-null.
            bool ret = true;
            for (int i = 0; i < m_FactNum; ++i)
            {
                if (GetFactor(i) == null)
                {
                    ret = false;
                    break;
                }
            }
            return ret;
        }
        /// <summary>
        /// The copy constructor does not carry m_Exp3Value, so this returns null.
        /// </summary>
        public virtual Exp3Value ExecOperation(CalcFactor factor1, CalcFactor factor2 = null)
        {
            Console.WriteLine("CalcurationBase: ExecOperation(f1, f2)");
            m_Result = new CalcFactor(factor1);
            return m_Result.m_Exp3Value;
        }

        /// <summary>
        /// Runs the operation on the stored factors; derived overrides are reached through virtual
        /// dispatch.
        /// </summary>
        public Exp3Value ExecOperation()
        {
            CalcFactor fact1 = m_Factor1;
            CalcFactor fact2 = m_Factor2;
            return ExecOperation(fact1, fact2);
        }

        public CalcFactor GetFactor(int fact_no = 0)
        {
            // Any number other than 1, including negatives, returns m_Factor1.
            CalcFactor factor = (fact_no == 1) ? m_Factor2 : m_Factor1;
            return factor;
        }

        /// <summary>
        /// After this, the next UpdateResult takes its format from m_ResultValueBkup.
        /// </summary>
        public void ClearResult()
        {
            if (m_Result != null)
            {
                m_Result.m_Exp3Value = null;
            }
        }

        // 設定紐付け完了を実演算器のチャネル情報と合わせるのに使う．
        public string GetFactInfoString(int fact_no = 0)
        {
            // Empty when the chosen factor is null.
            string info_string = string.Empty;
            CalcFactor factor = GetFactor(fact_no);
            if (factor != null)
            {
                info_string = factor.m_InfoString;
            }
            return info_string;
        }


        /// <summary>
        /// Base behaviour: no unit. Each operation overrides this to derive one from its factors.
        /// </summary>
        public virtual void ResetUnitString()
        {
            // 各演算形態で実装すること．このベースクラスで実装は不要
            this.UnitString = String.Empty;
            // plus/minus:factor1のUnit
            // multi:factor1のUnit*Factor2のUnit
            // div: Factor1のUnit/factor2のUnit
            // Eff: %
            // A2divB: factor1のUnit * 2 / factor2のUnit
            // AdivB2: factor1のUnit / (factor2のUnit * 2)
        }

        // CSV保存用単位/関係ない所では表示用単位と共用　2017/04/04
        public virtual void ResetUnitStringManual()
        {
            // 各演算形態で実装すること．このベースクラスで実装は不要
            m_UnitStringManual = String.Empty;
            // turningRateの場合は"RPS"　乗除演算の場合はfactor1の単位
            // factor1がturningRateでない場合固定値出力
        }

        /// <summary>
        /// Empty while there is no result value; the unit is appended directly after the formatted
        /// number.
        /// </summary>
        public string GetResultValueString(bool add_unit_string = false, bool force_invariant_culture = false)
        {
            string ret = string.Empty;
            if (m_Result != null && m_Result.m_Exp3Value != null)
            {
                ret = m_Result.m_Exp3Value.GetValueStringEng(force_invariant_culture);
                if (add_unit_string)
                {
                    ret += UnitString;
                }
            }
            return ret;
        }
        /// <summary>
        /// Failures are logged and give an empty string.
        /// </summary>
        public string GetCsvString()
        {
            string ret = string.Empty;
            try
            {
                if (m_Result != null)
                {
                    Exp3Value val3 = m_Result.m_Exp3Value;
                    if (val3 != null)
                    {
                        ret = val3.ToExp3String(false);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("CalcOperationBase.GetCsvString():" + ex.Message + "\n" + ex.TargetSite);
            }
            return ret;
        }

        // 計算結果表示の桁数固定用-----------------------------
        protected void UpdateResult(Exp3Value newResult)
        {
            // The new value inherits m_ExpDisp and m_Keta, so the displayed digit format stays
            // fixed across updates; a null newResult is still stored, clearing the result.
            if (newResult != null)
            {
                if (m_Result.m_Exp3Value != null)
                {
                    newResult.m_ExpDisp = m_Result.m_Exp3Value.m_ExpDisp;
                    newResult.m_Keta = m_Result.m_Exp3Value.m_Keta;
                }
                else
                {
                    newResult.m_ExpDisp = m_ResultValueBkup.m_ExpDisp;
                    newResult.m_Keta = m_ResultValueBkup.m_Keta;
                }
            }
            m_Result.m_Exp3Value = newResult;
        }

    }	// public class CalcOperationBase


}	// namespace EvnoVia
