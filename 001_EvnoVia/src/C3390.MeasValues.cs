/*
 * Reads measurement values from an instrument over text commands and stores them into the
 * measurement item objects. SetItemListForDataUpdate walks every item group, builds the
 * item-selection command for up to six chunks, and records the normal and harmonic output lists
 * that say where each response value belongs. UpdateMeasValue relies on those lists. It sends each
 * chunk's selection command and then ':MEAS?', joins the answers, queries each harmonic item and
 * kind with ':MEAS:HARM?', and writes everything into the items under m_MeasDataSync. Both methods
 * lock m_MeasItems. The remaining methods build the harmonic and option item tables, reset the
 * display item lists, and build the title string.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;

namespace EvnoVia
{
	public partial class C3390: CCommTarget
	{
		#region function

		/// <summary>
		/// Builds three harmonic items labelled "HU", "HI" and "HP". Each item takes two arrays of
		/// (group, item) index pairs. The first array points into group HARM_MEAS_ITEM_INDEX_RMS.
		/// The second array starts with (MEAS_GRP_TYPICAL, 0), followed by pairs from groups 0, 1
		/// or 2.
		/// </summary>
		protected CHarmItem[] CreateMeasHarmItemList()
		{
			// Group 8 is the same group UpdateMeasValue reads as SITE_TYPICAL_GRP for the
			// automatic-order harmonic query.
			const int	MEAS_GRP_TYPICAL	= 8;

			const int	HARM_MEAS_ITEM_INDEX_RMS		= 9;
			return  new CHarmItem[]
			{
				new CHarmItem(Properties.Resources.STR_HARM_U, "HU",
					new CHarmItem.MEAS_ITEM_INDEX[]{
						new CHarmItem.MEAS_ITEM_INDEX(HARM_MEAS_ITEM_INDEX_RMS, 0),
						new CHarmItem.MEAS_ITEM_INDEX(HARM_MEAS_ITEM_INDEX_RMS, 6),
						new CHarmItem.MEAS_ITEM_INDEX(HARM_MEAS_ITEM_INDEX_RMS, 1),
					},
					new CHarmItem.MEAS_ITEM_INDEX[]{
						new CHarmItem.MEAS_ITEM_INDEX(MEAS_GRP_TYPICAL, 0),
						new CHarmItem.MEAS_ITEM_INDEX(0, 0),		// Site用VoltRms[0]、[7]
						new CHarmItem.MEAS_ITEM_INDEX(0, 7),
					}
					),
				new CHarmItem(Properties.Resources.STR_HARM_I, "HI",
					new CHarmItem.MEAS_ITEM_INDEX[]{
						new CHarmItem.MEAS_ITEM_INDEX(HARM_MEAS_ITEM_INDEX_RMS, 2),
						new CHarmItem.MEAS_ITEM_INDEX(HARM_MEAS_ITEM_INDEX_RMS, 7),
						new CHarmItem.MEAS_ITEM_INDEX(HARM_MEAS_ITEM_INDEX_RMS, 3),
					}, 
					new CHarmItem.MEAS_ITEM_INDEX[]{
						new CHarmItem.MEAS_ITEM_INDEX(MEAS_GRP_TYPICAL, 0),
						new CHarmItem.MEAS_ITEM_INDEX(1, 0),		// Site用AmpRms[0]、[7]
						new CHarmItem.MEAS_ITEM_INDEX(1, 7),
					}
					),
				new CHarmItem(Properties.Resources.STR_HARM_P, "HP",
					new CHarmItem.MEAS_ITEM_INDEX[]{
						new CHarmItem.MEAS_ITEM_INDEX(HARM_MEAS_ITEM_INDEX_RMS, 4),
						new CHarmItem.MEAS_ITEM_INDEX(HARM_MEAS_ITEM_INDEX_RMS, 8),
						new CHarmItem.MEAS_ITEM_INDEX(HARM_MEAS_ITEM_INDEX_RMS, 5),
					}, 
					new CHarmItem.MEAS_ITEM_INDEX[]{
						new CHarmItem.MEAS_ITEM_INDEX(MEAS_GRP_TYPICAL, 0),
						new CHarmItem.MEAS_ITEM_INDEX(2, 0),		// Site用ActP[0]
					}
					),
			};
		}
		/// <summary>
		/// The three column titles, in this order: source frequency with [Hz], RMS, and THD[%].
		/// </summary>
		public override	string[] GetHarmDataTitles()
		{
			return new string[]{Properties.Resources.STR_HARMONICS_SRC_FREQ + "[Hz]", Properties.Resources.STR_RMS, "THD[%]"};
		}

		/// <summary>
		/// Creates the five option items in the order Temp, CH A, CH B, Pm, Slip. Their fifth
		/// constructor argument runs 4, 0, 1, 2, 3. CH A and CH B are also kept in fields so other
		/// code can reach them directly.
		/// </summary>
		protected  virtual CMeasItem3390[] CreateMeasItemList_Option() 
		{
			m_MeasItemExtAch				= new CMeasItem3390Ext("CH A", "", "CH A",   CMeasItem3390.CH_ATTR.CH_ATTR_NONE, 0, 1, 1, CMeasItem.OPTION.NONE);
			m_MeasItemExtBch				= new CMeasItem3390Ext("CH B", "", "CH B",   CMeasItem3390.CH_ATTR.CH_ATTR_NONE, 1, 1, 1, CMeasItem.OPTION.NONE);
			return new CMeasItem3390[] {
				new CMeasItem3390Ext("Temp", "℃", "Temp", CMeasItem3390.CH_ATTR.CH_ATTR_NONE, 4, 1, 1, CMeasItem.OPTION.NONE), 
				m_MeasItemExtAch, 
				m_MeasItemExtBch, 
				new CMeasItem3390Ext("Pm",   "W", "Pm",   CMeasItem3390.CH_ATTR.CH_ATTR_NONE, 2, 1, 1, CMeasItem.OPTION.NONE), 
				new CMeasItem3390Ext("Slip", "%", "Slip", CMeasItem3390.CH_ATTR.CH_ATTR_NONE, 3, 1, 1, CMeasItem.OPTION.NONE), 
			};
		}
		/// <summary>
		/// Called at the start of SetItemListForDataUpdate. Without the MOTOR option, group 7
		/// becomes a zero-length array rather than null, so the group loop still visits it but
		/// registers no items.
		/// </summary>
		protected void DeleteMeasItemList_Option() 
		{
			if (!m_OptInfo.HasFlag(OPT_INFO.MOTOR))
			{
				const int group = 7;
				m_MeasItems[group]= new CMeasItem3390[0]; 
			}
		}

		// ALLC発行後、測定値取得前に送信
		// 1. ':MEAS?'
		// 2. ':MEAS:HARM?'を高調波測定項目の最大数だけ送る
		// ':MEAS:HARM?'は ':MEAS:ITEM:HARM:ALLC'->':MEAS:ITEM:HARM:ORD' と順次実行しておくこと
		// レスポンスは測定項目ごとではなく一律コンマ区切りで１行になる

		public override bool  UpdateMeasValue(int SyncNum = 1)
		{
			// Reset to false before each deliberate throw; the catch block then leaves it false.
			bool ret = true;
			int num_norm = 0;
			int num_harm = 0;
			// The order step is 2 when EVEN or ODD is selected and 1 otherwise. The response parser below
			// walks orders with the same step, so both must agree.
			int INCORD = (m_HarmOrd.sel == HARM_ORD_RANGE.ORD_SEL.EVEN || m_HarmOrd.sel == HARM_ORD_RANGE.ORD_SEL.ODD) ? 2 : 1;

			try
			{
				// Same lock SetItemListForDataUpdate takes, so the command chunks and output lists
				// cannot be rebuilt while this read is running.
				lock (m_MeasItems)
				{
					#region NORMAL_MEAS
					string res_str = string.Empty;
					string sep = string.Empty;
					num_norm = m_MeasQOutputList.GetLength(0);
					if(m_HarmOn)
						num_harm = m_MeasQOutputListHarm.GetLength(0);

					// Moves the lower order onto the selected parity, for example EVEN with lower
					// 3 becomes 4, and ODD with lower 2 becomes 3. This changes the shared
					// m_HarmOrd for later calls too, so the storage loop starts at the same order
					// the instrument uses.
					if (m_HarmOrd.sel == HARM_ORD_RANGE.ORD_SEL.EVEN)
					{
						if (m_HarmOrd.lower % 2 != 0)
							m_HarmOrd.lower += 1;
					}
					else if (m_HarmOrd.sel == HARM_ORD_RANGE.ORD_SEL.ODD)
					{
						if (m_HarmOrd.lower % 2 == 0)
							m_HarmOrd.lower += 1;
					}

					// Values are only read in the SYNC_LOCK step. Any other step marks the target
					// BUSY (unless it is already ERROR) and aborts through the catch block.
					if (m_UpdateValueStep != UPDATE_VALUE_STEP.SYNC_LOCK)
					{
						Console.WriteLine("3390.UpdateMeasValue: update_value status is {0}!!", m_UpdateValueStep);
						ret = false;
						if (m_Status != STATUS.ERROR) m_Status = STATUS.BUSY;
						throw new Exception(string.Format("UPDATE_VALUE_STEP_ERR>{0} !!", m_UpdateValueStep));
					}

					// Stamped before the queries; the catch block resets it to tick 0 when the
					// read fails.
					m_MeasValueTimeStamp = DateTime.Now;

					//測定アイテム数が32個を超えたら「Query Error」となるため　32個毎に分割して測定する
					for( int i =0;  i < 6;  i++)
					{
						// Skips slots left empty or null by SetItemListForDataUpdate, which fills
						// only as many slots as there were chunks.
						if(!string.IsNullOrEmpty( m_MeasItemCmdNorm[i]))
						{
							// The chunk's item selection must reach the instrument before
							// ':MEAS?', because the query answers only for the items currently
							// selected.
							if (SendCommand(m_MeasItemCmdNorm[i]) < 0)
							{
								ret = false;
								throw new Exception(string.Format("{0} Failed!!", m_MeasItemCmdNorm[i]));
							}
							m_RequestSendMeasItem = false;
							string buff = ":MEAS?";
							// Replacing ';' with ',' lets the whole joined response be split on a
							// single separator.
							string buff1 = ExecQuery(buff).Replace(";", ",");

							if (buff1.Length <= 0)
							{
								ret = false;
								throw new Exception(string.Format("{0} Failed!!",buff));
							}
							buff1 = buff1.Replace("\r", "").Replace("\n", "");

							// 2回目以降のレスポンスの先頭のステータスを除く
							if(i>0)
							{
								// Every chunk answer begins with a status field. From the second
								// chunk on, that field is cut off, so only one status remains, at
								// index 0. For example, "S,a,b" followed by "S,c" joins to
								// "S,a,b,c".
								int num = 1;

								for(int nn =0; nn <num; nn++)
								   buff1 = buff1.Substring(buff1.IndexOf(",")+1);

							}

							res_str = res_str + sep + buff1;
							sep = ",";
						}
					}

					// num_norm now becomes the field count and bounds the storage loop below.
					string[] mq = res_str.Split(',');

					num_norm = mq.GetLength(0);

					if (mq.GetLength(0) < 1)
					{
						ret = false;
						throw new Exception(string.Format("MEAS_Q RESP num too few :{0} num={1} !!", res_str, mq.GetLength(0)));
					}

					
					#endregion

					#region HARM_MEAS
					sep = string.Empty;
					res_str = string.Empty;
					string[][][] mq_h = null;

					if(m_HarmOn)
					{
						// Per ':MEAS:HARM?' setup, the harmonic selection is cleared and the order
						// range is set before any slot is queried.
						num_harm = m_MeasQOutputListHarm.GetLength(0);
						mq_h = new string[num_harm][][];
						string buff = ":MEAS:ITEM:HARM:ALLC";
						if (SendCommand(buff) < 0)
						{
							ret = false;
							throw new Exception(string.Format("{0} Failed!!", buff));
						}
						string buff2 = ":MEAS:ITEM:HARM:ORD " + m_HarmOrd.GetSettingString();
						if (SendCommand(buff2) < 0)
						{
							ret = false;
							throw new Exception(string.Format("{0} Failed!!", buff2));
						}
						// Uses the same skip rules as the harmonic storage loop below: a null item
						// ends the loop, and a channel the item lacks is skipped. This keeps
						// mq_h[util] aligned with the entry the storage loop reads.
						for (int util = 0; util < num_harm; util++)
						{
							//測定したい高調波測定項目の選択 (高調波測定スロット(1～3) チャンネル, タイプ, 表示対象 を指定)
							CDispSetting.MEAS_ITEM_LIST_ELEMENT elm = m_MeasQOutputListHarm[util];
							CMeasItem3390Harm item = (CMeasItem3390Harm)GetMeasItem(elm.group, elm.item_no);
							if (item == null)
								break;
							int ch = elm.ch;
							if (0 == (item.m_ChExistAttr & ((uint)0x1 << ch)) && !item.IsNonChAttr)
								continue;
							int lasttype = item.m_DataTypeNum;
							// One string array per data type. Kinds whose output flag is 0 are
							// never queried and stay null; the storage loop tests the same flag.
							mq_h[util] = new string[lasttype][];
							for (int kind = 0; kind < lasttype; kind++)
							{
								// 測定するアイテムか
								if (item.m_ChTypeOrd[ch].GetAttr(kind).m_OutputFlag == 0)
									continue;
								//高調波測定スロットの次数を設定
								string buff3 = item.MakeMeasHarmItemString(ch);
								// If the slot order setting cannot be sent, the remaining kinds of
								// this item are not queried.
								if (SendCommand(buff3) < 0)
									break;
								// 測定する
								string buff4 = ":MEAS:HARM?";

								// The query time is measured only for the failure message.
								DateTime tstart = DateTime.Now;
								string buff5 = ExecQuery(buff4).Replace(";", ",");
								DateTime tend = DateTime.Now;
								TimeSpan elapTime = new TimeSpan(tend.Ticks - tstart.Ticks);
								if (buff5 == string.Empty)
								{
									ret = false;
									throw new Exception(string.Format("{2}/{3}/{4} {5}:{6}:{7}.{8} {0} Failed!!ElapsTime={1}sec", buff4, elapTime.TotalSeconds, tend.Year, tend.Month, tend.Day, tend.Hour, tend.Minute, tend.Second, tend.Millisecond));
								}

								// 測定したら次数を戻す(すべて0)
								string buff6 = "0,0,0,0,0,0";
								// Sets the slot orders back to zero. The command header is the
								// first 20 characters of the slot command, followed by six zeros.
								if (SendCommand(buff3.Substring(0, 20) + " "  + buff6) < 0)
									break;

								// レスポンスメッセージの改行を削除し、「;」を「:」に置き換える
								buff5 = buff5.Replace("\r", "").Replace("\n", "");
								buff5 = buff5.Replace(";", ":");
								res_str = buff5;
								// Each element is one field of the harmonic answer; the storage
								// loop reads them from index 1 on.
								mq_h[util][kind] = res_str.Split(',');
							}
						}
					}

					//次数自動の高調波測定
					int SITE_TYPICAL_GRP = 8;
					string[] mq_h_s = null;

					if (m_MeasItems[SITE_TYPICAL_GRP] != null)
					{
						CMeasItem3390HarmFreq item = (CMeasItem3390HarmFreq)m_MeasItems[SITE_TYPICAL_GRP][0];
						if (item != null)
						{
							int ch = 0;
							int kind = 0;


							if (item.m_ChTypeOrd[ch].GetAttr(kind).m_OutputFlag != 0)
							{
								// 高調波測定スロットの次数を設定
								string buff3 = item.MakeMeasHarmItemString(ch);
								if (SendCommand(buff3) >= 0)
								{
									string buff4 = ":MEAS:HARM?";
									string buff5 = ExecQuery(buff4).Replace(";", ",");

									if (buff5 == string.Empty)
									{
										ret = false;
									}
									else
									{
										// 測定したら次数を戻す(すべて0)
										string buff6 = "0,0,0,0,0,0";
										// The result of the reset command is not checked in this
										// path.
										SendCommand(buff3.Substring(0, 20) + " " + buff6);
										// レスポンスメッセージの改行を削除し、「;」を「:」に置き換える
										buff5 = buff5.Replace("\r", "").Replace("\n", "");
										buff5 = buff5.Replace(";", ":");
										res_str = buff5;
										mq_h_s = res_str.Split(',');
									}
								}
							}
						}
					}
					#endregion
					//データの格納
					lock (m_MeasDataSync)
					{
						// Values are cleared first, so any item that receives no field this cycle
						// shows as empty instead of holding an old value.
						ClearMeasItemsValue();
						int rep_pos = 0;
						// rep_base is the gap between a field index and its output-list index. It
						// is 1 for the status field and grows by 4 for the lap-time fields, so
						// field 5 maps to list entry 0.
						int rep_base = 1;	// Startスキップ分

						m_MeasStatus[rep_pos] = mq[rep_pos]; rep_pos++;

						//測定時間等を格納
						int cnt = 4;		// 必ず4個
						// The lap-time fields come right after the status and are stored through
						// m_MeasItemLapTime. For this reason, SetItemListForDataUpdate leaves
						// lap-time items out of m_MeasQOutputList.
						string[] resps = new string[cnt];
						Array.Copy(mq, rep_pos, resps, 0, cnt);
						m_MeasItemLapTime.SetMeasValueString(resps, new CDispSetting.MEAS_ITEM_LIST_ELEMENT());
						rep_pos += cnt;
						rep_base += cnt;
						// Each item takes m_MeasRespNum consecutive fields. The list entry is
						// looked up at rep_pos - rep_base, so with one field per item, field 6
						// goes to entry 1.
						while (rep_pos < num_norm)
						{
							//コマンド上の順序ではなく、時系列表示で設定した順序で格納する
							CDispSetting.MEAS_ITEM_LIST_ELEMENT elm = m_MeasQOutputList[rep_pos - rep_base];
							CMeasItem3390 item = (CMeasItem3390)GetMeasItem(elm.group, elm.item_no);
							cnt = item.m_MeasRespNum;
							if (cnt > 0)
							{
								resps = new string[cnt];
								Array.Copy(mq, rep_pos, resps, 0, cnt);
								item.SetMeasValueString(resps, elm);
								rep_pos += cnt;
							}
						}
						{
							#region  Harmonic Read
							if (m_HarmOn)
							{
								// Repeats the query loop's skip rules exactly, so each
								// mq_h[util][kind] read here is the array filled for the same
								// item, channel and kind.
								for (int util = 0; util < num_harm; util++)
								{
									CDispSetting.MEAS_ITEM_LIST_ELEMENT elm = m_MeasQOutputListHarm[util];
									CMeasItem3390Harm item = (CMeasItem3390Harm)GetMeasItem(elm.group, elm.item_no);
									if (item == null)
										break;
									int ch = elm.ch;
									if (0 == (item.m_ChExistAttr & ((uint)0x1 << ch)) && !item.IsNonChAttr)
										continue;
									int num_type = item.m_DataTypeNum;
									uint lower = 0;
									for(int kind= 0; kind < num_type; kind++)
									{
										if(item.m_ChTypeOrd[ch].GetAttr(kind).m_OutputFlag != 0)
										{
											// Field 0 of each harmonic answer is skipped, and
											// orders are read from field 1 on. For example, ODD
											// with lower 1 and upper 5 reads orders 1, 3 and 5
											// from fields 1, 2 and 3. Orders beyond the answer's
											// length are stored as "-------".
											int numcnt = 0;
											numcnt++;
											//測定条件により、m_HarmOrd.lowerの次数からではない可能性があるのでupperで計算
											// harm_ordで指定された間隔ごとに値が取れるので、測定項目＋指定バラメータ分格納する
											for (lower = m_HarmOrd.lower; lower <= m_HarmOrd.upper; lower += (uint)INCORD)
											{
												if (mq_h[util][kind].Length <= numcnt)
												{
													item.SetMeasValueString("-------", ch, kind, (int)lower);
												}
												else
												{
													item.SetMeasValueString(mq_h[util][kind][numcnt], ch, kind, (int)lower);
												}
												numcnt++;
											}
										}
										//格納した値からHU、HI、HP、THD-F、THD-Uに必要なものをコピーする
										CopyHarmOrdValue2MainValue(item, ch, kind);
									}
								}
							}
							#endregion

							#region HarmFreq
							// 高調波測定(自動)のみの利用

							if (mq_h_s != null)
							{
								// Takes field 1 of the automatic-order answer and stores it on the
								// first harmonic-frequency item at channel 0, kind 0, order 0.
								string data = mq_h_s[1];
								CMeasItem3390Harm harmfreq = m_MeasItemHarmFreqList[0];
								int ch1 = 0;
								int kind = 0;
								// 自動の最大次数測定
								{
									harmfreq.SetMeasValueString(data, ch1, kind, 0);
								}
							}

							#endregion
						}
					}

				}
			}
			catch (Exception msg)
			{
				// A tick-0 timestamp and cleared values show that this cycle produced no data.
				// Error strings are written only when the target is already in ERROR status.
				m_MeasValueTimeStamp = new DateTime(0);
				ClearMeasItemsValue();
				if (m_Status == STATUS.ERROR)
				{
					lock (m_MeasDataSync)
					{
						CMeasItem err_item = new CMeasItem();
						m_MeasStatus[0] = err_item.DATA_ERR_STRING;
						int cnt = 1;
						num_norm = m_MeasQOutputList.GetLength(0);
						// i and cnt always advance together, including in the ETIME and msec
						// branches, so the list index i - cnt moves by one entry per pass.
						for(int i = 1; i - cnt < num_norm; i++)
						{
							CDispSetting.MEAS_ITEM_LIST_ELEMENT elm = m_MeasQOutputList[i - cnt];
							CMeasItem meas_item = GetMeasItem(elm.group, elm.item_no);
							//測定時間はElapsedTime、Year、Day、Hour、Min、Secとに分けられているので
							//MeasQueryで測定時間もフラグ設定するとその都度抽出方法を区別する必要があるため、MainFormで制御する
							//ここではMeasQOutputListを使用するのでMeasQueryで測定時間は含めず
							//Errorが出た時はスキップする
							if (meas_item.m_DispLabel == "ETIME")
							{
								i = i + 3; ;
								cnt = cnt + 3;
							}
							else if (meas_item.m_DispLabel == "msec")
							{
								i = i + 4; ;
								cnt = cnt + 4;
							}
							meas_item.SetMeasValueString(meas_item.DATA_ERR_STRING, elm.ch, elm.type, elm.ord);
						}
					}
				}
				// Failures are only logged; the caller learns of them through the returned flag.
				Console.WriteLine("3390.UpdateMeasValue: err: {0}", msg);
			}

			return (ret);
		}
		//DataGridViewに表示するときのラベル
		public override string GetMeasItemLabel(CDispSetting.MEAS_ITEM_LIST_ELEMENT item_info, bool add_unit = true, string delim = "_", CMeasItem.MEAS_ITEM_TYPE_PURPOSE type_purpose = CMeasItem.MEAS_ITEM_TYPE_PURPOSE.COMMAND, bool type_omit = false)
		{
			// The type part of the label is always omitted, whatever type_omit the caller passes.
			return (base.GetMeasItemLabel(item_info, add_unit, delim, type_purpose, true));
		}

		/// <summary>
		/// Overridable factory for the parameter object that collects the item selection commands
		/// for each chunk.
		/// </summary>
		protected virtual MeasItemParam3390 MakeMaesItem3390()
		{
			return  new MeasItemParam3390(false);
		}
		/// <summary>
		/// Rebuilds the command chunks, response labels and output lists that UpdateMeasValue
		/// depends on, and sets m_CommItemNum. If the target is not open, or the rebuild throws, it
		/// only requests OPEREQ_UPDATE_ITEM_LIST so the rebuild is tried again. The finally block
		/// always marks the item selection as needing to be sent.
		/// </summary>
		public override bool SetItemListForDataUpdate()
		{
			bool ret = false;
			int NormalNum = 0;
			int HarmNum = 0;
			int num1 = 0;
			m_CommItemNum = 0;
			// Must run before the group loop, so that without the motor option group 7 contributes
			// no items.
			DeleteMeasItemList_Option();

			MeasItemParam3390 item_param3390 = MakeMaesItem3390();

			try
			{
				if (m_Opened)
				{
					lock (m_MeasItems)
					{
						// Counts down the items left in the current chunk, starting from
						// m_MeasQueryItemNumOnceLimit. The instrument rejects a query that selects
						// too many items.
						int queryANum = m_MeasQueryItemNumOnceLimit;
						int cnt = 0;
						ArrayList meqo = new ArrayList();
						ArrayList meqoh = new ArrayList();

						base.SetItemListForDataUpdate();

						#region MeasItem

						m_HarmOn = false;

						// Here a return of 0 also counts as failure, unlike the other SendCommand
						// checks in this file, which test for less than 0.
						if (SendCommand(":MEAS:ITEM:ALLC") <= 0)
						{
							throw new Exception(string.Format(":MEAS:ITEM:ALLC Failed!!"));
						}

						// All six chunk slots are cleared, so slots from an earlier, longer list
						// do not stay behind.
						for(int n = 0; n < 6; n++)
						{
							m_MeasQueryArgNorm[n] = string.Empty;
							m_MeasQueryArgHarm[n] = string.Empty;
							m_MeasItemCmdNorm[n] = string.Empty;
							m_MeasItemCmdHarm[n] = string.Empty;
						}

						cnt = 0;

						// status:HEAD,OFF 固定かを確認
						if (PreSetting() == false)
						{
							throw new Exception(string.Format(":HEAD OFF  Failed!!"));
						}
						
							// The status field takes response slot 0 and one place in the first
							// chunk. With a limit of 32, the first chunk therefore holds 31 items
							// and later chunks hold 32.
							m_MeasQueryArgNorm[cnt] = "STATUS";
							m_MeasQRespNorm[NormalNum].label = "STATUS";
							m_MeasQRespNorm[NormalNum].use_type = USE_TYPE.FILE;
							NormalNum++;
							queryANum--;

							m_MeasItemLapTime.RegistMeasItemParamForce(item_param3390);
							/*
							 *基本測定(MEAS?)
							 *高調波測定(MEAS:HARM)
							 */

							int g_max = m_MeasItems.GetLength(0);
							// Harmonic groups write into the Harm argument and response arrays;
							// every other group writes into the Norm arrays.
							for (int g = 0; g < g_max; g++)
							{
								if (m_MeasItems[g] != null)
								{
									Console.WriteLine("3390.SetItemListForDataUpdate: grp={0}", g);
									bool harm = false;
									string[] mqarg = m_MeasQueryArgNorm;
									MEAS_Q_RSP[] mqrsp = m_MeasQRespNorm;
									harm = false;
									if (IsHarmonicGourp(g))
									{
										mqarg = m_MeasQueryArgHarm;
										mqrsp = m_MeasQRespHarm;
										harm = true;
									}
									int i_max = m_MeasItems[g].GetLength(0);
									for (int i = 0; i < i_max; i++)
									{
										if (m_MeasItems[g][i] != null)
										{
											CMeasItem3390 item = (CMeasItem3390)m_MeasItems[g][i];

											int ch_max = item.m_ChNum;
											for (int ch = 0; ch < ch_max; ch++)
											{

												// cstr (channel label without unit) is used for
												// response labels; cstr3 (with unit) is used for the
												// command argument.
												string cstr = item.IsNonChAttr ? "" : m_ChLabelStringForQuery[ch];
												bool addUnit = true; //'　単位も付けるかどうかのフラグ
												string cstr3 = (item.IsNonChAttr) ? "" : GetMeasItemChLabel(item, ch, addUnit);
												if ((item.m_ChExistAttr & ((uint)0x1 << ch)) == 0 && !item.IsNonChAttr)
													continue;

												int num = m_MeasItems[g][i].m_DataTypeNum;
												for (int k = 0; k < num; k++)
												{
													if (item.m_ChTypeOrd[ch].GetAttr(k).m_OutputFlag != 0)
													{
														if (harm == false)
														{

															// Adds the item's parameters to the current chunk's
															// command. The response label is its query string
															// plus "(unit)", and it is marked FILE when its save
															// setting is checked.
															item.RegistMeasItemParam(item_param3390, ch, k);
															// MeasQueryArgNormにm_MeasItemsの情報を格納する

															if (mqarg[cnt] != string.Empty)
																mqarg[cnt] += ",";
															mqarg[cnt] += m_MeasItems[g][i].MakeMeasQItemString(cstr3, k, 0);
															m_MeasItems[g][i].m_MeasQueryLabel.ToUpper();


															// MeasQRspにラベルと保存設定を格納
															if (true)
															{
																string str = m_MeasItems[g][i].MakeMeasQItemString(cstr, k, 0);
																mqrsp[NormalNum].label = str;
																mqrsp[NormalNum].use_type = USE_TYPE.NONE;
																if (m_MeasItems[g][i].GetSaveSetting(ch, k) == CheckState.Checked)
																	mqrsp[NormalNum].use_type |= USE_TYPE.FILE;

																string unit = m_MeasItems[g][i].m_MeasUnit;
																if (!string.IsNullOrEmpty(unit))
																	mqrsp[NormalNum].label += "(" + unit + ")";
															}
															NormalNum++;

															// MEAS上表示するために必要な情報が含まれている
															if (!(m_MeasItems[g][i] is CMeasItem3390IntegLapTime))
															{
																meqo.Add(new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, g, i, ch, k, 0, 0));

															}
															//32個毎にコマンドを分ける
															queryANum--;
															// When a chunk is full, its command is stored in
															// slot cnt. Every chunk after the first first has
															// its integration time cleared. Reaching six chunks
															// sets all loop counters to their limits and breaks,
															// which ends every nested loop.
															if (queryANum <= 0)
															{
																if (cnt > 0)
																	item_param3390.ClearIntegTime();
																m_MeasItemCmdNorm[cnt] = item_param3390.MeasItemCommandStrings;
																item_param3390.reset();
																queryANum = m_MeasQueryItemNumOnceLimit;
																cnt++;
																m_MeasItemCmdNorm[cnt] = null;
																if (cnt >= 6)
																{
																	i = i_max;
																	g = g_max;
																	k = num;
																	ch = ch_max;
																	break;
																}
															}
														}
														else
														{
															#region 当初は高調波、基泉の分割表示だったが設定変更に伴い統合した
																// For harmonics, one response entry covers all
																// orders of a channel and kind. Its label joins the
																// per-order labels with the CSV delimiter, using the
																// same parity adjustment and step as
																// UpdateMeasValue, and it is marked FILE if any
																// order's save setting is checked.
																m_HarmOn = true;
															int m_maxOrd = m_MeasItems[g][i].m_MaxOrd;

															mqrsp[HarmNum].label = string.Empty;
															string sep = string.Empty;
															mqrsp[HarmNum].use_type = USE_TYPE.NONE;
															// 実際には値が来ないが、順番に注意
															HARM_ORD_RANGE order_tmp = m_HarmOrd;
															int increment = (order_tmp.sel == HARM_ORD_RANGE.ORD_SEL.EVEN || order_tmp.sel == HARM_ORD_RANGE.ORD_SEL.ODD) ? 2 : 1;
															if (order_tmp.sel == HARM_ORD_RANGE.ORD_SEL.EVEN)
															{
																if (order_tmp.lower % 2 != 0)
																	order_tmp.lower += 1;
															}
															else if (order_tmp.sel == HARM_ORD_RANGE.ORD_SEL.ODD)
															{
																if (order_tmp.lower % 2 == 0)
																	order_tmp.lower += 1;
															}
															for (uint j = order_tmp.lower; j <= order_tmp.upper; j += (uint) increment)
															{
																mqrsp[HarmNum].label += sep + m_MeasItems[g][i].MakeMeasQItemStringWithTypePurpose(cstr, k, CMeasItem.MEAS_ITEM_TYPE_PURPOSE.COMMAND, (int)j);
																sep = GetCsvDelim();
																if (m_MeasItems[g][i].GetSaveSetting(ch, k, (int)j) == CheckState.Checked)
																	mqrsp[HarmNum].use_type |= USE_TYPE.FILE;
															}
															HarmNum++;
															meqoh.Add(new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, g, i, ch, k, 0, 0));
															#endregion
														}
													}
												}
												if (item.IsNonChAttr)
													break;
											}
										}
									}
								}
							}
						

					 // Stores the last, partly filled chunk. If the last chunk filled exactly,
					 // queryANum is back at the limit and nothing more is added.
					 if (queryANum < m_MeasQueryItemNumOnceLimit)
					{
						if (cnt > 0)
							item_param3390.ClearIntegTime();
						m_MeasItemCmdNorm[cnt] = item_param3390.MeasItemCommandStrings;
					}
						item_param3390.reset();
						//元々ArrayListで作っているものを固定長にして持つようにする
						m_MeasQOutputList = (CDispSetting.MEAS_ITEM_LIST_ELEMENT[])meqo.ToArray(typeof(CDispSetting.MEAS_ITEM_LIST_ELEMENT));
						m_MeasQOutputListHarm = (CDispSetting.MEAS_ITEM_LIST_ELEMENT[])meqoh.ToArray(typeof(CDispSetting.MEAS_ITEM_LIST_ELEMENT));

						// An empty label ends each response array right after its last used entry.
						m_MeasQRespNorm[NormalNum].label = string.Empty;
						m_MeasQRespHarm[HarmNum].label = string.Empty;
						#endregion
						ret = true;
					}
					UpdateWiringSetting(null);
					UpdateMotorChUnit();
					UpdateIntegMode();
					UpdateSyncState();
				}
				else
				{
					// When not open, the list is not rebuilt now; an update request is queued
					// instead.
					OperationRequest(CCommTarget.OPE_REQ.OPEREQ_UPDATE_ITEM_LIST);
				}
			}
			catch (Exception msg)
			{
				//クローズ→オープンの過程で何回か呼ばれるので、OPEN中ならリトライする。
				//アイテムリストの取得はClose→Openのタイミングでのみ。

				OperationRequest(CCommTarget.OPE_REQ.OPEREQ_UPDATE_ITEM_LIST);
				Console.WriteLine("C3390.SetItemListForDataUpdate: err: {0}", msg);
			}
			finally
			{
				// Total value count: normal entries plus one value per order for each harmonic
				// entry. For example, 10 normal entries, 2 harmonic entries and 20 orders give 50.
				m_CommItemNum = NormalNum +  (HarmNum * (int)m_HarmOrd.ItemNum) - num1;
				m_RequestSendMeasItem = true;
			}

			return(ret);
		}
		#endregion

		#region リセット
		/// <summary>
		/// Display 0 gets default items, display 1 is turned fully off, and display 2 gets the
		/// harmonic defaults; any other index is left as it is.
		/// </summary>
		public override void ResetDispItem(int disp)
		{
			switch( disp )
			{
			case 0:
				ResetDispItem0( disp );
				break;
			case 1:
				ResetDispItem1( disp );
				break;
			case 2:
				ResetDispHarm( disp );
				break;
			}	
		}
		/// <summary>
		/// Needs dispSetting.m_DispItemNum slots. At 5 KB/s or faster it fills 16 entries (groups
		/// 0, 1, 2 and 4, channels 0 to 3); slower links get 4 entries on channel 0. Every
		/// remaining slot gets group -1, which the title string shows as "OFF".
		/// </summary>
		protected virtual void ResetDispItem0( int disp )
		{

			CDispSetting dispSetting = m_DispSetting[disp];

			int speed = GetIf().KBytePerSec();
			int item = 0;
			if (speed >= 5)
			{
				dispSetting.m_DispItemList[item++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 0, 0, 0, 0, 0, 0);
				dispSetting.m_DispItemList[item++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 0, 0, 1, 0, 0, 0);
				dispSetting.m_DispItemList[item++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 0, 0, 2, 0, 0, 0);
				dispSetting.m_DispItemList[item++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 0, 0, 3, 0, 0, 0);
				dispSetting.m_DispItemList[item++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 1, 0, 0, 0, 0, 0);
				dispSetting.m_DispItemList[item++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 1, 0, 1, 0, 0, 0);
				dispSetting.m_DispItemList[item++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 1, 0, 2, 0, 0, 0);
				dispSetting.m_DispItemList[item++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 1, 0, 3, 0, 0, 0);
				dispSetting.m_DispItemList[item++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 0, 0, 0, 0, 0);
				dispSetting.m_DispItemList[item++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 0, 1, 0, 0, 0);
				dispSetting.m_DispItemList[item++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 0, 2, 0, 0, 0);
				dispSetting.m_DispItemList[item++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 0, 3, 0, 0, 0);
				dispSetting.m_DispItemList[item++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 4, 0, 0, 0, 0, 0);
				dispSetting.m_DispItemList[item++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 4, 0, 1, 0, 0, 0);
				dispSetting.m_DispItemList[item++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 4, 0, 2, 0, 0, 0);
				dispSetting.m_DispItemList[item++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 4, 0, 3, 0, 0, 0);
			}
			else
			{
				dispSetting.m_DispItemList[item++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 0, 0, 0, 0, 0, 0);
				dispSetting.m_DispItemList[item++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 1, 0, 0, 0, 0, 0);
				dispSetting.m_DispItemList[item++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 0, 0, 0, 0, 0);
				dispSetting.m_DispItemList[item++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 4, 0, 0, 0, 0, 0);
			}

			while (item < dispSetting.m_DispItemNum)
					dispSetting.m_DispItemList[item++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, -1, 0, 0, 0, 0, 0);

		}
		protected void ResetDispItem1( int disp )
		{
			CDispSetting dispSetting = m_DispSetting[disp];
			for( int i=0; i < dispSetting.m_DispItemNum; i++ )
			{
				dispSetting.m_DispItemList[i] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, -1, 0, 0, 0, 0, 0);
			}
		}
		/// <summary>
		/// Turns all entries off and limits the order range to 0 up to the maximum order of group
		/// 9, item 0 (0 if that item is missing). After Reset, the range becomes m_HarmOrd, which
		/// the item list and value update both use.
		/// </summary>
		protected virtual void ResetDispHarm( int disp )
		{
			CDispSetting dispSetting = m_DispSetting[disp];

			CMeasItem typeIfItem = GetMeasItem( 9, 0 );
			for( int i=0; i < dispSetting.m_DispItemNum; i++ )
			{
				dispSetting.m_DispItemList[i] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, -1, 0, 0, 0, 0, 0);
			}
			dispSetting.m_HarmOrd.lower_limit = 0;

			dispSetting.m_HarmOrd.upper_limit = (uint)(typeIfItem == null ? 0 : typeIfItem.m_MaxOrd);
			dispSetting.m_HarmOrd.Reset();
			m_HarmOrd = dispSetting.m_HarmOrd;
		}

		#endregion reset

		#region タイトル表示用文字列

		/// <summary>
		/// Builds a "// " prefixed, comma-separated list with one name per display entry. Group
		/// 1000 gives "CALC", a negative group or a missing item gives "OFF", and any other entry
		/// gives its query string. If an exception occurs, the text built so far is returned.
		/// </summary>
		protected override string MakeDispItemString( int disp = 0 )
		{
			CDispSetting dispSetting = m_DispSetting[disp];
			string sep = string.Empty;
			// The top bit of m_ChExistAttr marks an item without channels, which gets no channel
			// label.
			const uint f = 0x80000000;
			string buff = "// ";
			try
			{
				{
					string buff2;
					for (int i = 0; i < dispSetting.m_DispItemNum; i++)
					{
						CDispSetting.MEAS_ITEM_LIST_ELEMENT item = GetDispListItem(disp, i);
						buff2 = "OFF";
						if (item.group == 1000)
						{
							buff2 = "CALC";
						}
						else if (item.group >= 0)
						{
							CMeasItem citem = GetMeasItem(item.group, item.item_no);
							if (citem != null)
							{
								bool is_non_ch = (citem.m_ChExistAttr & f) != 0;
								bool add_unit = true; //'　単位も付けるかどうかのフラグ
								string cstr3 = is_non_ch ? "" : GetMeasItemChLabel(citem, item.ch, add_unit);
								buff2 = citem.MakeMeasQItemString(cstr3, item.type, 0);
								// A query string starting with the CH A or CH B option item labels
								// is shown as EXTA or EXTB.
								if (buff2.IndexOf("CH A") ==0)
								{
									buff2 = "EXTA";
								}
								else if (buff2.IndexOf("CH B") ==0)
								{
									buff2 = "EXTB";

								}

							}
						}

						buff = buff + sep + buff2;
						sep = ",";
					}
				}
			}
			catch (Exception p)
			{
				Console.WriteLine("C3390.MakeDispItemString: err: {0}", p);
			}

			return buff;
		}

		#endregion



	}
}
