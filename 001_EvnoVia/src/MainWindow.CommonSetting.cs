/*
 * Keeps the communication targets in a serializable array along with a slot count, stores and
 * returns targets by index, and counts the targets that have an interface. The XmlArrayItem
 * attributes name each concrete target type so that XmlSerializer can write and read the derived
 * objects held in the array.
 */
using System;

namespace EvnoVia {
	// ****************************************************************
	/// <summary>
	/// アプリケーション動作設定・通信対象一覧保持Class
	/// </summary>
	// ----------------------------------------------------------------
	[Serializable]
	public class CCommTargets {
		[System.Xml.Serialization.XmlArray(IsNullable=true)]
		[System.Xml.Serialization.XmlArrayItem(typeof(CCommTarget), IsNullable=true)]
		[System.Xml.Serialization.XmlArrayItem(typeof(CPw3337), IsNullable = true)]
		[System.Xml.Serialization.XmlArrayItem(typeof(CPw3336), IsNullable = true)]
		[System.Xml.Serialization.XmlArrayItem(typeof(CPw3335), IsNullable = true)]
		[System.Xml.Serialization.XmlArrayItem(typeof(CPw6001), IsNullable = true)]
		[System.Xml.Serialization.XmlArrayItem(typeof(CPw3336S001), IsNullable = true)]
		[System.Xml.Serialization.XmlArrayItem(typeof(C3332), IsNullable = true)]
		[System.Xml.Serialization.XmlArrayItem(typeof(C3333), IsNullable = true)]
		[System.Xml.Serialization.XmlArrayItem(typeof(CPq3100), IsNullable = true)]
		[System.Xml.Serialization.XmlArrayItem(typeof(C3390), IsNullable = true)]
		[System.Xml.Serialization.XmlArrayItem(typeof(CPw3390), IsNullable = true)]
		public volatile CCommTarget[] m_CommTarget = null;

		/// <summary>
		/// 通信対象数
		/// </summary>
		public int m_TargetNum = 1;

		// ================================================================
		/// <summary>
		/// アプリケーション起動直後のデフォルト値:XMLの保存時にエラーになる
		/// </summary>
		// ----------------------------------------------------------------
		public CCommTargets() {
		}

		// ================================================================
		/// <summary>
		/// 使用するとstaticインスタンス:m_CommTargetsのうちm_CommTargetがカラになりCommTargetDlgの候補を表示できなくなる
		/// </summary>
		// ----------------------------------------------------------------
		/// <param name="target_num">通信対象数</param>
		public CCommTargets(int target_num= 1) {
			// Each slot is filled with a new CCommTarget. A call with no argument binds to the
			// parameterless constructor instead, which leaves the array null.
			m_TargetNum = target_num;
			m_CommTarget = new CCommTarget[m_TargetNum];
			for(int i = 0; i<m_TargetNum; i++) m_CommTarget[i] = new CCommTarget();
		}

		public CCommTarget GetTarget(int i=0) {
			CCommTarget ret = null;
			try {
				// Returns null when the array is missing or the index is past its end; a negative
				// index throws inside the try and also yields null.
				if(m_CommTarget!=null && i<m_CommTarget.GetLength(0)) ret = m_CommTarget[i];
			} catch(Exception ex) { Console.WriteLine("MainWindow.CCommTargets: {0}", ex.Message); }
			return ret;
		}

		public bool SetTarget(int i, CCommTarget target) {
			bool b_ok = false;
			// The bound is m_TargetNum, not the array length. A stored target takes the slot index
			// as its m_ID, and null clears the slot.
			if(i<m_TargetNum) {
				if(target != null) target.m_ID = i;
				m_CommTarget[i] = target;
				b_ok = true;
			}
			return b_ok;
		}


		// ================================================================
		/// <summary>
		/// 通信インタフェースが登録済みの通信対象の数
		/// </summary>
		public int RegistedTargetNum {
			get {
				int n_regist = 0;
				if(m_CommTarget != null) {
					// Counts only non-null slots whose GetIf() returns non-null.
					foreach(CCommTarget targ in m_CommTarget) if(targ != null && targ.GetIf() != null) n_regist++;
				}
				return (n_regist);
			}
		}
	}
}
