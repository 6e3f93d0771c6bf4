/*
 * Works out, for each measurement item of the PW6001 target, which channel bits of its
 * m_ChExistAttr stay set. The decision uses the unit count, wiring type, integration modes,
 * external-sensor mode, dual-sensor mode, valid channel count and sync state held in fields of
 * this class. The three public ChEnable methods walk the plain, harmonic and CSV-save item tables.
 * For each item they choose master-side fields, slave-side fields or zero, based on the item's
 * SLAVE option and the sync state, and pass it to GetChEnableAttr. GetChEnableAttr clears bits
 * group by group and, for efficiency and UDF labels, asks GetEfficiencyItemEnabled and
 * GetUDFItemEnabled, which test each referenced source string through the Is...ItemEnabled
 * helpers. Device checks open the connection only for their own duration and close it again if it
 * was closed on entry, the same pattern GetPWSettings uses around UpdateSyncState.
 */
#define _WRITE_IMPLICIT_CONVERSION_OPERATOR_
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Serialization;
using NationalInstruments.NI4882;


namespace EvnoVia
{
     public partial class CPw6001 : CCommTarget
     {
          /// <summary>
          /// m_Exec_CMeasItem[].m_Exec専用
          /// </summary>
          public override void CopyMeasItemData(CMeasItem[][] original)
          {
               // Any exception from the copy loop or from the base call is caught and only written
               // to the console, not rethrown. A failure part-way leaves the rows before it
               // already copied.
               try
               {
                    // When either table is null nothing is copied here, but execution still
                    // reaches the base call below.
                    if (original != null && m_MeasItems != null)
                    {
                         // GetLength(0) on a jagged array is its row count, so the loop follows
                         // this object's rows, not those of original.
                         int counter = m_MeasItems.GetLength(0);
                         for (int i = 0; i < counter; i++)
                         {
                              if (m_MeasItems[i] == null)
                              {
                                   // The first null row ends the whole scan, so rows after it are
                                   // never copied even if they exist.
                                   break;
                              }

                              // Each row's own length is used, so rows of different lengths are
                              // handled item by item.
                              int counter_1 = m_MeasItems[i].GetLength(0);
                              for (int ii = 0; ii < counter_1; ii++)
                              {
                                   // Only positions that also exist in original are written.
                                   // Example: 3 rows of 4 items here and 2 rows of 2 items in
                                   // original copy just rows 0 and 1, items 0 and 1.
                                   if (original.Length > i && original[i].Length > ii)
                                   {
                                        // Only the channel number is copied in this override; all
                                        // other fields are left to base.CopyMeasItemData.
                                        original[i][ii].m_ChNum = m_MeasItems[i][ii].m_ChNum;
                                   }
                              }
                         }
                    }

                    // Runs after the channel numbers have been written, so the base copy receives
                    // original with them already updated.
                    base.CopyMeasItemData(original);
               }
               catch (Exception e)
               {
                    Console.WriteLine("CPw6001.CopyMeasItemData: err: {0}", e);
               }
          }

          /// <summary>
          /// 測定アイテム(チャネル独立)の表示切替
          /// </summary>
          public override void MeasItemDataChEnable()
          {
               // The try wraps the whole table. An exception from one item, such as the UDF cast
               // inside GetChEnableAttr, ends processing of every later item and is only logged.
               try
               {
                    // With no table nothing changes; only the closing log line is written.
                    if (m_MeasItems != null)
                    {
                         int counter = m_MeasItems.GetLength(0);
                         for (int i = 0; i < counter; i++)
                         {
                              if (m_MeasItems[i] == null)
                              {
                                   // A null row ends the scan, so later rows keep their previous
                                   // m_ChExistAttr.
                                   break;
                              }

                              int counter_1 = m_MeasItems[i].GetLength(0);
                              for (int ii = 0; ii < counter_1; ii++)
                              {
                                   // Slaveビットが設定されていたらSlave側の設定から確認する
                                   if ((m_MeasItems[i][ii].Option).HasFlag(CMeasItem.OPTION.SLAVE))
                                   {
                                        // 同期状態で、Master設定後
                                        if (m_SyncStatus == SYNC_STAT.SYNC_STAT_Y && m_SyncControl == SYNC_CONT.MASTER_MEAS)
                                        {
                                             // Synced as measurement master: a SLAVE item is
                                             // judged against the _Slave fields. Passing false
                                             // makes GetChEnableAttr force dual-sensor off and the
                                             // valid channel count to 0, so the valid-channel
                                             // limit never applies to it.
                                             m_MeasItems[i][ii].m_ChExistAttr = GetChEnableAttr(m_MeasItems[i][ii], false);
                                        }
                                        else
                                        {
                                             // In any other sync state a SLAVE item is hidden on
                                             // every channel. GetChEnableAttr ANDs its result with
                                             // the item's current value, so this zero stays zero
                                             // on every later call.
                                             m_MeasItems[i][ii].m_ChExistAttr = 0;
                                        }
                                   }
                                   else
                                   {
                                        // Non-slave items always use the master-side fields. The
                                        // previous m_ChExistAttr is both input and output, so a
                                        // bit cleared now cannot be set again by a later call.
                                        m_MeasItems[i][ii].m_ChExistAttr = GetChEnableAttr(m_MeasItems[i][ii]);
                                   }
                              }
                         }
                    }
                    Console.WriteLine("CPW6001.MeasItemDataChEnable(): fin.");
               }
               catch (Exception e)
               {
                    Console.WriteLine("CPw6001.MeasItemDataChEnable: err: {0}", e);
               }
          }

          /// <summary>
          /// 測定アイテム(高調波)の表示切替
          /// </summary>
          public override void MeasItemHarmDataChEnable()
          {
               try
               {
                    // The count comes from GetHarmItemNum, and entries 0 to count-1 of
                    // m_MeasHarmItems are read, so that array must hold at least that many
                    // entries. A count of zero or less skips the loop.
                    int counter = GetHarmItemNum();
                    if (counter > 0)
                    {
                         for (int i = 0; i < counter; i++)
                         {
                              CHarmItem item = m_MeasHarmItems[i];

                              // A null harmonic entry is skipped and the loop goes on, unlike the
                              // other two methods, where a null row ends the scan.
                              if (item != null)
                              {
                                   // The group field of index entry i of this harmonic item
                                   // selects the row of m_MeasItems to refresh. The harmonic item
                                   // itself is not modified.
                                   int ii = item.m_HarmItemIndexes[i].group;

                                   // Every item of the selected row is updated, so a row is
                                   // refreshed once for each harmonic item that points to its
                                   // group.
                                   int counter_1 = m_MeasItems[ii].GetLength(0);
                                   for (int iii = 0; iii < counter_1; iii++)
                                   {
                                        // Slaveビットが設定されていたらSlave側の設定から確認する
                                        if ((m_MeasItems[ii][iii].Option).HasFlag(CMeasItem.OPTION.SLAVE))
                                        {
                                             // 同期状態で、Master設定後
                                             if (m_SyncStatus == SYNC_STAT.SYNC_STAT_Y && m_SyncControl == SYNC_CONT.MASTER_MEAS)
                                             {
                                                  // Same choice as in MeasItemDataChEnable: a synced
                                                  // measurement master judges SLAVE items by the
                                                  // slave-side fields.
                                                  m_MeasItems[ii][iii].m_ChExistAttr = GetChEnableAttr(m_MeasItems[ii][iii],false);
                                             }
                                             else
                                             {
                                                  // A SLAVE item outside that sync state loses all
                                                  // channel bits.
                                                  m_MeasItems[ii][iii].m_ChExistAttr = 0;
                                             }
                                        }
                                        else
                                        {
                                             // Non-slave items in the group row are judged by the
                                             // master-side fields.
                                             m_MeasItems[ii][iii].m_ChExistAttr = GetChEnableAttr(m_MeasItems[ii][iii]);
                                        }
                                   }
                              }
                         }
                    }
                    Console.WriteLine("CPW6001.MeasItemHarmDataChEnable(): fin.");
               }
               catch (Exception e)
               {
                    Console.WriteLine("CPw6001.MeasItemHarmDataChEnable: err: {0}", e);
               }
          }

          /// <summary>
          /// 測定アイテム(CSV保存オプション)の表示切替
          /// </summary>
          public override void MeasItemCSVDataDAChEnable()
          {
               try
               {
                    // The CSV-save table is separate from m_MeasItems, so its bits are computed
                    // independently, even for items with the same label.
                    if (m_MeasCSVSaveItems_Pw6001 != null)
                    {
                         int counter = m_MeasCSVSaveItems_Pw6001.GetLength(0);
                         for (int i = 0; i < counter; i++)
                         {
                              if (m_MeasCSVSaveItems_Pw6001[i] == null)
                              {
                                   // As in the other tables, the first null row ends the scan.
                                   break;
                              }

                              int counter_1 = m_MeasCSVSaveItems_Pw6001[i].GetLength(0);
                              for (int ii = 0; ii < counter_1; ii++)
                              {
                                   // Slaveビットが設定されていたらSlave側の設定から確認する
                                   if ((m_MeasCSVSaveItems_Pw6001[i][ii].Option).HasFlag(CMeasItem.OPTION.SLAVE))
                                   {
                                        // 同期状態で、Master設定後
                                        if (m_SyncStatus == SYNC_STAT.SYNC_STAT_Y && m_SyncControl == SYNC_CONT.MASTER_MEAS)
                                        {
                                             // Synced as measurement master, SLAVE entries of the
                                             // CSV table are judged against the _Slave fields.
                                             m_MeasCSVSaveItems_Pw6001[i][ii].m_ChExistAttr = GetChEnableAttr(m_MeasCSVSaveItems_Pw6001[i][ii],false);
                                        }
                                        else
                                        {
                                             // In any other sync state SLAVE entries of the CSV
                                             // table are cleared to zero.
                                             m_MeasCSVSaveItems_Pw6001[i][ii].m_ChExistAttr = 0;
                                        }
                                   }
                                   else
                                   {
                                        // Non-slave CSV entries use the master-side fields.
                                        m_MeasCSVSaveItems_Pw6001[i][ii].m_ChExistAttr = GetChEnableAttr(m_MeasCSVSaveItems_Pw6001[i][ii]);
                                   }
                              }
                         }
                    }
                    Console.WriteLine("CPW6001.MeasItemCSVDataDAChEnable(): fin.");
               }
               catch (Exception e)
               {
                    Console.WriteLine("CPw6001.MeasItemCSVDataDAChEnable: err: {0}", e);
               }
          }


          /// <summary>
          /// PWの設定取得
          /// </summary>
          public override void GetPWSettings()
          {
               // Records whether the connection was open on entry, so the method leaves it in the
               // same state.
               bool opend = m_Opened;

               Console.WriteLine("CPW6001.GetPWSettings(): UpdateSyncState start");

               if (!opend)
               {
                    // Open may fail. m_Opened is tested again below rather than assuming success.
                    Open();
               }

               if (m_Opened)
               {
                    // Sync state is read only while a connection is open; if Open failed, nothing
                    // is updated and only the log lines appear.
                    UpdateSyncState();
               }

               if (!opend)
               {
                    // Closes only a connection this method opened itself. A connection that was
                    // already open stays open.
                    Close();
               }

               Console.WriteLine("CPW6001.GetPWSettings(): UpdateSyncState fin.");
          }

          /// <summary>
          /// PW6001固有のPW設定値を更新
          /// </summary>
          protected void UpdatePw6001Setting()
          {
               // The updaters run one after another. An exception from any of them skips all later
               // ones, including the efficiency/UDF item update, and is only logged.
               try
               {
                    Console.WriteLine("CPW6001.UpdatePw6001Setting(): start");

                    // Runs first. The two sync-state tests below read m_SyncStatus and
                    // m_SyncControl only after this call has returned.
                    UpdateSyncStatusOK();

                    // Wiring is updated before the modes that follow. GetChEnableAttr and
                    // IsEfficiencyItemEnabled read m_Wiring together with them.
                    UpdateWiringSetting();

                    UpdateDualSensorMode();

                    UpdateIntegMode();

                    UpdateExternalMode();

                    UpdateValidUnitNum();

                    // 同期状態で、Master設定後
                    if (m_SyncStatus == SYNC_STAT.SYNC_STAT_Y && m_SyncControl == SYNC_CONT.MASTER_MEAS)
                    {
                         // Only when synced as measurement master, four of the updaters run a
                         // second time with false. This is the same state in which the ChEnable
                         // methods judge SLAVE items against the _Slave fields.
                         UpdateDualSensorMode(false);
                         UpdateIntegMode(false);
                         UpdateExternalMode(false);
                         UpdateValidUnitNum(false);
                    }

                    // Called in every sync state, after both rounds of mode updates.
                    UpdateWaveStrageMode();

                    // 同期状態で、Master設定後
                    if (m_SyncStatus == SYNC_STAT.SYNC_STAT_Y && m_SyncControl == SYNC_CONT.MASTER_MEAS)
                    {
                         // The argument is true exactly when the target is synced as measurement
                         // master, the same test used above.
                         Update_Efficiency_UDF_ItemData(true);
                    }
                    else
                    {
                         Update_Efficiency_UDF_ItemData(false);
                    }

                    Console.WriteLine("CPW6001.UpdatePw6001Setting(): fin.");
               }
               catch (Exception ex)
               {
                    Console.WriteLine("CPw6001.UpdatePw6001Setting: err: {0}", ex);
               }
          }

          /// <summary>
          /// PW の設定値から表示可能な測定アイテムを抽出
          /// </summary>
          private uint GetChEnableAttr(CMeasItem measureitem, bool bMasterSetting = true)
          {
               // Both start as the item's current attribute. chbitAttr is edited below, while
               // chbitAttrOnly keeps the entry value for the final AND.
               uint chbitAttr = 0;
               uint chbitAttrOnly = 0;
               int unitNum = 0;
               INTEGMODE[] integs = null;
               WIRING wiring = WIRING.NONE;
               EXTMODE ext = EXTMODE.SINGLE;
               EXTEXIST existExt = EXTEXIST.EXTEXIST_OFF;
               DUALSENSOR dualSensor = DUALSENSOR.DUALSENSOR_OFF;
               int iValidChnum = 0;

               if (bMasterSetting == false)       // Slave 側の設定で判定する
               {
                    // Slave side: the item's own attribute is still the starting point, but every
                    // setting comes from the _Slave fields.
                    chbitAttr = measureitem.m_ChExistAttr;
                    chbitAttrOnly = measureitem.m_ChExistAttr;
                    unitNum = m_UnitNum_Slave;
                    integs = m_IntegMode_Slave;                  // 積算モード
                    wiring = m_Wiring_Slave;                     // 結線方式
                    ext = m_ExtMode_Slave;                       // 外部センサモード
                    existExt = m_ExtExist_Slave;                 // 外部センサモード（アダプター）有無
                    // Dual sensor is forced OFF and the valid channel count to 0. The
                    // valid-channel block below needs exactly 4 or 6, so it never changes
                    // slave-side results.
                    dualSensor = DUALSENSOR.DUALSENSOR_OFF;
                    iValidChnum = 0;
               }
               else
               {
                    // Master side: unit count, integration modes, wiring, external sensor, dual
                    // sensor and valid channel count all come from the master fields.
                    chbitAttr = measureitem.m_ChExistAttr;
                    chbitAttrOnly = measureitem.m_ChExistAttr;
                    unitNum = m_UnitNum;
                    integs = m_IntegMode;                        // 積算モード
                    wiring = m_Wiring;                           // 結線方式
                    ext = m_ExtMode;                             // 外部センサモード
                    existExt = m_ExtExist;                       // 外部センサモード（アダプター）有無
                    dualSensor = m_DualSensor;                   // DUAL SENSOR モード
                    iValidChnum = m_ivalidChnum;                 // 有効チャネル数
               }

               // 単相制限（ユニット数及び結線方式によって表示の有無が決まる）
               if ((chbitAttr & 0x0000003f) != 0 || (chbitAttr & 0x003F0000) != 0)
               {
                    // The block runs only when the item has any of the low six bits or any of bits
                    // 16 to 21. Bit i of the low six belongs to unit index i: units from unitNum
                    // up to 5 are cleared. Example: unitNum 4 clears 0x10 and 0x20; 6 or more
                    // clears nothing.
                    if (unitNum < 6)
                    {
                         // 存在しないユニットの測定ビットを落とす
                         for (int i = unitNum; i < 6; i++)
                         {
                              // For i = 4 the mask is 0xFFFFFFFF ^ 0x10 = 0xFFFFFFEF, which clears
                              // only bit 4.
                              chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x01 << i));
                         }
                    }

                    // 全結線方式の該当ビットを落とす
                    chbitAttr = chbitAttr & (uint)0xffc0ffff;

                    // The 0xFFC0FFFF mask has just cleared bits 16 to 21. This switch sets back
                    // only those the wiring and unit count allow, and the final AND keeps a set
                    // bit only if the item had it on entry.
                    switch (wiring)
                    {
                         // 単相2線式*6
                         case CPw6001.WIRING.TYPE1_1P2W_1P2W_1P2W_1P2W_1P2W_1P2W:
                              // Six single-phase two-wire units form no group, so none of bits 16
                              // to 21 is set.
                              break;

                         // 単相3線式等*1 + 単相2線式*4
                         case CPw6001.WIRING.TYPE2_1P3W3P3W2M_1P2W_1P2W_1P2W_1P2W:
                              // A group bit needs enough units to cover it; here 2 units are
                              // enough for 0x00010000.
                              if (2 <= unitNum)
                              {
                                   chbitAttr = chbitAttr | 0x00010000;
                              }
                              break;

                         // 単相3線式等 + 単相2線式 + 単相3線式等 + 単相2線式
                         case CPw6001.WIRING.TYPE3_1P3W3P3W2M_1P2W_1P3W3P3W2M_1P2W:
                              if (2 <= unitNum)
                              {
                                   chbitAttr = chbitAttr | 0x00010000;
                              }

                              // With unitNum 5 or 6, both 0x00010000 and 0x00040000 are set. With
                              // 2 to 4 units only the first is set, and with 1 unit neither.
                              if (5 <= unitNum)
                              {
                                   chbitAttr = chbitAttr | 0x00040000;
                              }
                              break;

                         // 単相3線式等*3
                         case CPw6001.WIRING.TYPE4_1P3W3P3W2M_1P3W3P3W2M_1P3W3P3W2M:
                              if (2 <= unitNum)
                              {
                                   chbitAttr = chbitAttr | 0x00010000;
                              }

                              if (4 <= unitNum)
                              {
                                   chbitAttr = chbitAttr | 0x00020000;
                              }

                              // With 6 units the three ifs give 0x00010000 | 0x00020000 |
                              // 0x00080000 = 0x000B0000. With 4 or 5 units the result is
                              // 0x00030000.
                              if (6 <= unitNum)
                              {
                                   chbitAttr = chbitAttr | 0x00080000;
                              }
                              break;

                         // 3相*1 + 単相2線式*3
                         case CPw6001.WIRING.TYPE5_3P3W3M3V3A3P4W_1P2W_1P2W_1P2W:
                              // 3 units are needed for 0x00100000. With fewer, no group bit is set
                              // for this wiring.
                              if (3 <= unitNum)
                              {
                                   chbitAttr = chbitAttr | 0x00100000;
                              }
                              break;

                         // 3相 + 単相3線式等 + 単相2線式
                         case CPw6001.WIRING.TYPE6_3P3W3M3V3A3P4W_1P3W3P3W2M_1P2W:
                              if (3 <= unitNum)
                              {
                                   chbitAttr = chbitAttr | 0x00100000;
                              }

                              // With 5 or 6 units both 0x00100000 and 0x00040000 are set. With 3
                              // or 4 units only 0x00100000 is set.
                              if (5 <= unitNum)
                              {
                                   chbitAttr = chbitAttr | 0x00040000;
                              }
                              break;

                         // 3相*2
                         case CPw6001.WIRING.TYPE7_3P3W3M3V3A3P4W_3P3W3M3V3A3P4W:
                              if (3 <= unitNum)
                              {
                                   chbitAttr = chbitAttr | 0x00100000;
                              }

                              // With 6 units, 0x00200000 joins 0x00100000. With 3 to 5 units only
                              // 0x00100000 remains.
                              if (6 <= unitNum)
                              {
                                   chbitAttr = chbitAttr | 0x00200000;
                              }
                              break;

                    }
            
                    // PWP/MWP/WPは結線方式によってチャネルを制限する
                    if (measureitem.m_MeasQueryLabel.ToUpper() == "PWP" ||
                         measureitem.m_MeasQueryLabel.ToUpper() == "MWP" ||
                         measureitem.m_MeasQueryLabel.ToUpper() == "WP" ||
                         measureitem.m_MeasQueryLabel.ToUpper() == "PWPSLV" ||
                         measureitem.m_MeasQueryLabel.ToUpper() == "MWPSLV" ||
                         measureitem.m_MeasQueryLabel.ToUpper() == "WPSLV" ||
                         measureitem.m_MeasQueryLabel.ToUpper() == "SLVPWP" ||
                         measureitem.m_MeasQueryLabel.ToUpper() == "SLVMWP" ||
                         measureitem.m_MeasQueryLabel.ToUpper() == "SLVWP")
                    {
                         // For PWP, MWP and WP labels and their SLV-suffix and SLV-prefix forms
                         // (compared after ToUpper), unit bits are cleared according to the
                         // wiring. TYPE2 clears bits 0 and 1, TYPE5 bits 0 to 2, TYPE6 bits 0 to
                         // 4, TYPE4 and TYPE7 all six.
                         switch (wiring)
                         {
                              case CPw6001.WIRING.TYPE1_1P2W_1P2W_1P2W_1P2W_1P2W_1P2W:
                                   break;

                              case CPw6001.WIRING.TYPE2_1P3W3P3W2M_1P2W_1P2W_1P2W_1P2W:
                                   // 該当ビットを落とす
                                   chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x00000003));
                                   break;

                              case CPw6001.WIRING.TYPE3_1P3W3P3W2M_1P2W_1P3W3P3W2M_1P2W:
                                   // 該当ビットを落とす
                                   chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x00000003 + 0x00000018));
                                   // The mask is 0x03 + 0x18 = 0x1B, clearing bits 0, 1, 3 and 4
                                   // and leaving bits 2 and 5.
                                   break;

                              case CPw6001.WIRING.TYPE4_1P3W3P3W2M_1P3W3P3W2M_1P3W3P3W2M:
                                   // 該当ビットを落とす
                                   chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x0000003f));
                                   break;

                              case CPw6001.WIRING.TYPE5_3P3W3M3V3A3P4W_1P2W_1P2W_1P2W:
                                   // 該当ビットを落とす
                                   chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x00000007));
                                   break;

                              case CPw6001.WIRING.TYPE6_3P3W3M3V3A3P4W_1P3W3P3W2M_1P2W:
                                   // 該当ビットを落とす
                                   chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x0000001f));
                                   break;

                              case CPw6001.WIRING.TYPE7_3P3W3M3V3A3P4W_3P3W3M3V3A3P4W:
                                   // 該当ビットを落とす
                                   chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x0000003f));
                                   break;

                         }
                    }

                    // Pi/Miは、RMS積算のユニットでは表示しない
                    if (measureitem.m_MeasQueryLabel.ToUpper() == "PIH" ||
                        measureitem.m_MeasQueryLabel.ToUpper() == "MIH" ||
                        measureitem.m_MeasQueryLabel.ToUpper() == "PIHSLV" ||
                        measureitem.m_MeasQueryLabel.ToUpper() == "MIHSLV" ||
                        measureitem.m_MeasQueryLabel.ToUpper() == "SLVPIH" ||
                        measureitem.m_MeasQueryLabel.ToUpper() == "SLVMIH")
                    {
                         // For PIH and MIH labels and their slave forms, each existing unit index
                         // (below unitNum, at most 5) whose integration mode is RMS loses its bit.
                         // integs must therefore have an entry for every such index.
                         for (int i = 0; i < 6; i++)
                         {
                              if (unitNum > i)
                              {
                                   if (integs[i] == INTEGMODE.RMS)
                                   {
                                        // Math.Pow(2, i) cast to uint equals 1 << i for i from 0
                                        // to 5. Example: i = 2 gives the mask 0xFFFFFFFB.
                                        chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x00000001 * (uint)Math.Pow(2, i)));
                                   }
                              }
                         }
                    }

                    // DUAL SENSOR モードOFFで有効チャネル数が制限されている場合の制限
                    if (dualSensor == DUALSENSOR.DUALSENSOR_OFF)
                    {
                         // Only valid channel counts of exactly 4 or 6 restrict. Any other value,
                         // including the slave-side 0, leaves the bits alone, and dual-sensor ON
                         // skips this block entirely.
                         if (iValidChnum == 4 || iValidChnum == 6)
                         {
                              // 同期状態で、波形同期のMaster/Slaveでない場合
                              if (m_SyncStatus == CPw6001.SYNC_STAT.SYNC_STAT_Y && m_SyncControl != SYNC_CONT.MASTER_WAVE &&
                                   m_SyncStatus == CPw6001.SYNC_STAT.SYNC_STAT_Y && m_SyncControl != SYNC_CONT.SLAVE_WAVE)
                              {
                                   // Reached only when synced and the sync control is neither
                                   // MASTER_WAVE nor SLAVE_WAVE; an unsynced target keeps these
                                   // bits. TYPE6 and any wiring without a case are left unchanged.
                                   switch (wiring)
                                   {
                                        case CPw6001.WIRING.TYPE1_1P2W_1P2W_1P2W_1P2W_1P2W_1P2W:
                                             {
                                                  if (iValidChnum == 4)
                                                  {
                                                       // TYPE1 with 4 valid channels clears 0x08 | 0x04 =
                                                       // 0x0C, which is bits 2 and 3.
                                                       chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x0000008 | (uint)0x0000004));
                                                  }

                                                  if (iValidChnum == 6)
                                                  {
                                                       // TYPE1 with 6 valid channels clears 0x30 | 0x08 =
                                                       // 0x38, which is bits 3, 4 and 5.
                                                       chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x0000030 | (uint)0x0000008));
                                                  }
                                             }
                                             break;

                                        case CPw6001.WIRING.TYPE2_1P3W3P3W2M_1P2W_1P2W_1P2W_1P2W:
                                             {
                                                  if (iValidChnum == 4)
                                                  {
                                                       // TYPE2 with 4 valid channels clears only 0x08, bit
                                                       // 3.
                                                       chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x0000008));
                                                  }

                                                  if (iValidChnum == 6)
                                                  {
                                                       // TYPE2 with 6 valid channels clears 0x20 | 0x10 =
                                                       // 0x30, bits 4 and 5.
                                                       chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x0000020 | (uint)0x0000010));
                                                  }
                                             }
                                             break;
                                        case CPw6001.WIRING.TYPE3_1P3W3P3W2M_1P2W_1P3W3P3W2M_1P2W:
                                             {
                                                  // TYPE3 is restricted only for 6 valid channels; 4
                                                  // leaves its bits unchanged.
                                                  if (iValidChnum == 6)
                                                  {
                                                       chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x0000030 | (uint)0x0000008));
                                                  }
                                             }
                                             break;
                                        case CPw6001.WIRING.TYPE4_1P3W3P3W2M_1P3W3P3W2M_1P3W3P3W2M:
                                             {
                                                  if (iValidChnum == 4)
                                                  {
                                                       // TYPE4 clears the same bits as TYPE1 for both
                                                       // counts: 0x0C for 4 channels and 0x38 for 6.
                                                       chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x0000008 | (uint)0x0000004));
                                                  }

                                                  if (iValidChnum == 6)
                                                  {
                                                       chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x0000030 | (uint)0x0000008));
                                                  }
                                             }
                                             break;
                                        case CPw6001.WIRING.TYPE5_3P3W3M3V3A3P4W_1P2W_1P2W_1P2W:
                                             {
                                                  // TYPE5 is restricted only for 6 valid channels,
                                                  // clearing bits 4 and 5.
                                                  if (iValidChnum == 6)
                                                  {
                                                       chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x00000020 | (uint)0x00000010));
                                                  }
                                             }
                                             break;
                                        case CPw6001.WIRING.TYPE7_3P3W3M3V3A3P4W_3P3W3M3V3A3P4W:
                                             {
                                                  // TYPE7 with 6 valid channels clears bits 3, 4 and
                                                  // 5; with 4 it is unchanged.
                                                  if (iValidChnum == 6)
                                                  {
                                                       chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x00000030 | (uint)0x00000008));
                                                  }
                                             }
                                             break;
                                   }
                              }
                         }
                    }
               }

               // 外部センサモードの制限
               if ((chbitAttr & 0x30000000) != 0 || (chbitAttr & 0x0F000000) != 0)
               {
                    // The external-sensor block runs only when the item has any of bits 24 to 29,
                    // whether or not the unit block above ran. Without the adapter all of these
                    // bits are cleared.
                    if (existExt == EXTEXIST.EXTEXIST_OFF)
                    {
                         // 外部センサ測定アイテムの除去
                         chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x30000000));

                         chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x0F000000));
                    }
                    else
                    {
                         // With the adapter the mode decides. SINGLE keeps 0x10000000 only. DUAL
                         // keeps both 0x30000000 bits. IND keeps the 0x0F000000 bits only. Bits
                         // set here still vanish at the final AND unless the item had them.
                         switch (ext)
                         {
                              // SINGLEモードの制限
                              case EXTMODE.SINGLE:
                                   chbitAttr = chbitAttr | ((uint)0x10000000);

                                   chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x20000000));

                                   chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x0F000000));
                                   break;

                              // DUALモードの制限
                              case EXTMODE.DUAL:
                                   chbitAttr = chbitAttr | ((uint)0x30000000);

                                   chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x0F000000));
                                   break;

                              // INDモードの制限
                              case EXTMODE.IND:
                                   chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x30000000));

                                   chbitAttr = chbitAttr | ((uint)0x0f000000);
                                   break;
                         }
                    }
               }

               // 効率&UDFの制限
               if ((chbitAttr & 0x00003c00) != 0)
               {
                    // The four bits 0x400, 0x800, 0x1000 and 0x2000 (together 0x3C00) are handled
                    // only when at least one is set. emu records whether the connection was open
                    // on entry.
                    bool emu = m_Opened;
                                   
                    // "Eff" or "Loss"判定
                    if (measureitem.m_MeasQueryLabel.Contains("Eff") || measureitem.m_MeasQueryLabel.Contains("Loss"))
                    {
                         // 未接続ならdevice openし、判定後にdevice closeする
                         if (!emu)
                         {
                              // Contains is case-sensitive, unlike the ToUpper comparisons above,
                              // so only labels containing exactly "Eff" or "Loss" reach here. The
                              // device is opened only if it was closed on entry.
                              Open();
                         }
                         // If Open did not succeed, no efficiency bit is cleared and the item
                         // keeps all four.
                         if (m_Opened == true)
                         {
                              // Efficiency numbers 1 to 4 map in order to 0x400, 0x800, 0x1000 and
                              // 0x2000. Each bit is cleared when any input or output source of
                              // that number is rejected.
                              if (!GetEfficiencyItemEnabled(measureitem, 1, bMasterSetting))
                              {
                                   chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x00000400));
                              }

                              if (!GetEfficiencyItemEnabled(measureitem, 2, bMasterSetting))
                              {
                                   chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x00000800));
                              }

                              if (!GetEfficiencyItemEnabled(measureitem, 3, bMasterSetting))
                              {
                                   chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x00001000));
                              }

                              if (!GetEfficiencyItemEnabled(measureitem, 4, bMasterSetting))
                              {
                                   chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x00002000));
                              }

                         }
                         if (!emu)
                         {
                              // Closes only a connection opened above, restoring the state found
                              // on entry.
                              Close();
                         }
                    }

                    // "UDF"判定
                    if ( measureitem.m_MeasQueryLabel.Contains("UDF"))
                    {
                         // A label containing both Eff or Loss and UDF runs both checks, so a
                         // closed connection is opened and closed twice.
                         if (!emu)
                         {
                              Open();
                         }
                         if (m_Opened == true)
                         {
                              // The item must be a CMeasItemPw6001UDF, otherwise the cast throws
                              // InvalidCastException, which is not caught in this method. UDF
                              // numbers m_BaseCh to m_BaseCh+3 map to the same four bits as
                              // efficiency 1 to 4. Example: m_BaseCh 5 checks UDF 5, 6, 7 and 8.
                              if (!GetUDFItemEnabled(measureitem, ((CMeasItemPw6001UDF)(object)measureitem).m_BaseCh, bMasterSetting))
                              {
                                   chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x00000400));
                              }

                              if (!GetUDFItemEnabled(measureitem, ((CMeasItemPw6001UDF)(object)measureitem).m_BaseCh +1, bMasterSetting))
                              {
                                   chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x00000800));
                              }

                              if (!GetUDFItemEnabled(measureitem, ((CMeasItemPw6001UDF)(object)measureitem).m_BaseCh +2, bMasterSetting))
                              {
                                   chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x00001000));
                              }

                              if (!GetUDFItemEnabled(measureitem, ((CMeasItemPw6001UDF)(object)measureitem).m_BaseCh + 3, bMasterSetting))
                              {
                                   chbitAttr = chbitAttr & ((uint)0xffffffff ^ ((uint)0x00002000));
                              }

                         }
                         if (!emu)
                         {
                              // Same restoration: a connection open on entry is left open.
                              Close();
                         }
                    }

               }

               // Because of the AND with the entry value, the result never has a bit the item
               // lacked on entry; the wiring and external-sensor steps can only restore bits.
               // Example: entry 0x00010003, unitNum 1, TYPE1, a label with no special rule and no
               // valid-channel limit gives 0x00000001.
               return chbitAttr & chbitAttrOnly;
          }

          /// <summary>
          /// 効率アイテムの有効無効判定
          /// </summary>
          private Boolean GetEfficiencyItemEnabled(CMeasItem measureitem, int number, bool bMasterSetting = true)
          {
               // Efficiency number 1 to 4 selects a pair of source lists, master or _slv by
               // bMasterSetting; any other number falls through to true. The result is true only
               // if every string in both lists passes IsEfficiencyItemEnabled, and empty lists
               // pass.
               switch (number)
               {

                    case 1:    // eff1
                         // The master side reads m_Pin1 and m_Pout1, the slave side m_Pin1_slv and
                         // m_Pout1_slv. bMasterSetting is passed on so each string is judged
                         // against the matching settings.
                         if (bMasterSetting)
                         {
                              foreach (string p1 in m_Pin1)
                              {
                                   if (!IsEfficiencyItemEnabled(measureitem, p1, bMasterSetting))
                                   {
                                        // Returns at the first rejected input string, so the
                                        // output list is not examined.
                                        return false;
                                   }
                              }
                              foreach (string pm1 in m_Pout1)
                              {
                                   if (!IsEfficiencyItemEnabled(measureitem, pm1, bMasterSetting))
                                   {
                                        return false;
                                   }
                              }
                         }
                         else
                         {
                              foreach (string p1 in m_Pin1_slv)
                              {
                                   if (!IsEfficiencyItemEnabled(measureitem, p1, bMasterSetting))
                                   {
                                        return false;
                                   }
                              }
                              foreach (string pm1 in m_Pout1_slv)
                              {
                                   if (!IsEfficiencyItemEnabled(measureitem, pm1, bMasterSetting))
                                   {
                                        return false;
                                   }
                              }
                         }
                         break;

                    // Cases 2 to 4 follow the same pattern with their own numbered lists.
                    case 2:     // eff2
                         if (bMasterSetting)
                         {
                              foreach (string p2 in m_Pin2)
                              {
                                   if (!IsEfficiencyItemEnabled(measureitem, p2, bMasterSetting))
                                   {
                                        return false;
                                   }
                              }

                              foreach (string pm2 in m_Pout2)
                              {
                                   if (!IsEfficiencyItemEnabled(measureitem, pm2, bMasterSetting))
                                   {
                                        return false;
                                   }
                              }
                         }
                         else
                         {
                              foreach (string p2 in m_Pin2_slv)
                              {
                                   if (!IsEfficiencyItemEnabled(measureitem, p2, bMasterSetting))
                                   {
                                        return false;
                                   }
                              }

                              foreach (string pm2 in m_Pout2_slv)
                              {
                                   if (!IsEfficiencyItemEnabled(measureitem, pm2, bMasterSetting))
                                   {
                                        return false;
                                   }
                              }
                         }
                         break;

                    case 3:    // eff3
                         if (bMasterSetting)
                         {
                              foreach (string p3 in m_Pin3)
                              {
                                   if (!IsEfficiencyItemEnabled(measureitem, p3, bMasterSetting))
                                   {
                                        return false;
                                   }
                              }

                              foreach (string pm3 in m_Pout3)
                              {
                                   if (!IsEfficiencyItemEnabled(measureitem, pm3, bMasterSetting))
                                   {
                                        return false;
                                   }
                              }
                         }
                         else
                         {
                              foreach (string p3 in m_Pin3_slv)
                              {
                                   if (!IsEfficiencyItemEnabled(measureitem, p3, bMasterSetting))
                                   {
                                        return false;
                                   }
                              }

                              foreach (string pm3 in m_Pout3_slv)
                              {
                                   if (!IsEfficiencyItemEnabled(measureitem, pm3, bMasterSetting))
                                   {
                                        return false;
                                   }
                              }
                         }
                         break;

                    case 4:     // eff4
                         if (bMasterSetting)
                         {
                              foreach (string p4 in m_Pin4)
                              {
                                   if (!IsEfficiencyItemEnabled(measureitem, p4, bMasterSetting))
                                   {
                                        return false;
                                   }
                              }

                              foreach (string pm4 in m_Pout4)
                              {
                                   if (!IsEfficiencyItemEnabled(measureitem, pm4, bMasterSetting))
                                   {
                                        return false;
                                   }
                              }
                         }
                         else
                         {
                              foreach (string p4 in m_Pin4_slv)
                              {
                                   if (!IsEfficiencyItemEnabled(measureitem, p4, bMasterSetting))
                                   {
                                        return false;
                                   }
                              }

                              foreach (string pm4 in m_Pout4_slv)
                              {
                                   if (!IsEfficiencyItemEnabled(measureitem, pm4, bMasterSetting))
                                   {
                                        return false;
                                   }
                              }
                         }
                         break;
               }
               // Reached when every listed source passed, or when the number matched no case.
               return true;
          }

          /// <summary>
          /// Judges one efficiency source string against unit count, wiring and external-sensor
          /// settings. The name fills at most one of three check strings: struchk for a single-unit
          /// source, strpm for a unit-group source, or strextchk for PM1/PM2. A name found in none
          /// of the lists passes. Matching is case-insensitive.
          /// </summary>
          private Boolean IsEfficiencyItemEnabled(CMeasItem measureitem, string stritem, bool bMasterSetting = true)
          {
               if (stritem == null || stritem.Length <= 0)
               {
                    // Null or empty entries are rejected, so a blank slot in a source list makes
                    // its whole efficiency number false.
                    return false;
               }

               Boolean bReturn = true;
               int unitnum = 0;
               WIRING wiring = WIRING.NONE;
               EXTMODE ext = EXTMODE.SINGLE;
               EXTEXIST existext = EXTEXIST.EXTEXIST_OFF;
               int iunitchk = 0;
               string struchk = string.Empty;
               string strextchk = string.Empty;
               string strpm = string.Empty;


               // A name longer than three characters ending in SLV (any case) is judged against
               // the _Slave fields. When the caller is already judging from slave settings, such
               // names are rejected outright.
               if (stritem.Length > 3 && stritem.Substring(stritem.Length - 3).ToUpper() == "SLV")
               {
                    // slave set
                    if (bMasterSetting == false)
                    {
                         return false;           // Slave設定からの判定ではSlaveアイテムは無効とする
                    }

                    unitnum = m_UnitNum_Slave;
                    wiring = m_Wiring_Slave;     // 結線方式
                    ext = m_ExtMode_Slave;       // 外部センサモード
                    existext = m_ExtExist_Slave;     // 外部センサモード（アダプター）有無

                    if (stritem.ToUpper() == "P1SLV" || stritem.ToUpper() == "P2SLV" ||
                        stritem.ToUpper() == "P3SLV" || stritem.ToUpper() == "P4SLV" ||
                        stritem.ToUpper() == "P5SLV" || stritem.ToUpper() == "P6SLV" ||
                        stritem.ToUpper() == "PFND1SLV" || stritem.ToUpper() == "PFND2SLV" ||
                        stritem.ToUpper() == "PFND3SLV" || stritem.ToUpper() == "PFND4SLV" ||
                        stritem.ToUpper() == "PFND5SLV" || stritem.ToUpper() == "PFND6SLV"
                    )
                    {
                         // Removing P, then SLV, then FND leaves the unit digit. Example: PFND3SLV
                         // becomes FND3SLV, then FND3, then 3.
                         struchk = stritem.ToUpper().Replace("P", "").Replace("SLV", "").Replace("FND", "");
                    }

                    if (stritem.ToUpper() == "P12SLV" || stritem.ToUpper() == "P34SLV" || stritem.ToUpper() == "P45SLV" || stritem.ToUpper() == "P56SLV" ||
                        stritem.ToUpper() == "P123SLV" || stritem.ToUpper() == "P456SLV" ||
                        stritem.ToUpper() == "PFND12SLV" || stritem.ToUpper() == "PFND34SLV" || stritem.ToUpper() == "PFND45SLV" || stritem.ToUpper() == "PFND56SLV" ||
                        stritem.ToUpper() == "PFND123SLV" || stritem.ToUpper() == "PFND456SLV"
                    )
                    {
                         // The same stripping leaves the group digits. Example: P45SLV gives 45,
                         // and PFND123SLV gives 123.
                         strpm = stritem.ToUpper().Replace("P", "").Replace("SLV", "").Replace("FND", "");
                    }

                    // PM1/PM2
                    if (stritem.ToUpper() == "PM1SLV" || stritem.ToUpper() == "PM2SLV")
                    {
                         // PM1SLV gives 1 and PM2SLV gives 2.
                         strextchk = stritem.ToUpper().Replace("PM", "").Replace("SLV", "");
                    }
               }
               else
               {
                    // master set
                    if (bMasterSetting)
                    {
                         // Names without the SLV suffix use the master fields, or the _Slave
                         // fields when the caller judges from slave settings.
                         unitnum = m_UnitNum;
                         wiring = m_Wiring;           // 結線方式
                         ext = m_ExtMode;             // 外部センサモード
                         existext = m_ExtExist;       // 外部センサモード（アダプター）有無
                    }
                    else                 // Slave設定から判定する場合
                    {
                         unitnum = m_UnitNum_Slave;
                         wiring = m_Wiring_Slave;     // 結線方式
                         ext = m_ExtMode_Slave;       // 外部センサモード
                         existext = m_ExtExist_Slave;     // 外部センサモード（アダプター）有無
                    }

                    if (stritem.ToUpper() == "P1" || stritem.ToUpper() == "P2" ||
                        stritem.ToUpper() == "P3" || stritem.ToUpper() == "P4" ||
                        stritem.ToUpper() == "P5" || stritem.ToUpper() == "P6" ||
                        stritem.ToUpper() == "PFND1" || stritem.ToUpper() == "PFND2" ||
                        stritem.ToUpper() == "PFND3" || stritem.ToUpper() == "PFND4" ||
                        stritem.ToUpper() == "PFND5" || stritem.ToUpper() == "PFND6"
                    )
                    {
                         // P3 becomes 3; PFND6 becomes FND6, then 6.
                         struchk = stritem.ToUpper().Replace("P", "").Replace("FND", "");
                    }

                    if (stritem.ToUpper() == "P12" || stritem.ToUpper() == "P34" || stritem.ToUpper() == "P45" || stritem.ToUpper() == "P56" ||
                        stritem.ToUpper() == "P123" || stritem.ToUpper() == "P456" ||
                        stritem.ToUpper() == "PFND12" || stritem.ToUpper() == "PFND34" || stritem.ToUpper() == "PFND45" || stritem.ToUpper() == "PFND56" ||
                        stritem.ToUpper() == "PFND123" || stritem.ToUpper() == "PFND456"
                    )
                    {
                         // P123 gives 123; PFND56 becomes FND56, then 56.
                         strpm = stritem.ToUpper().Replace("P", "").Replace("FND", "");
                    }

                    // PM1/PM2
                    if (stritem.ToUpper() == "PM1" || stritem.ToUpper() == "PM2")
                    {
                         // PM1 gives 1 and PM2 gives 2.
                         strextchk = stritem.ToUpper().Replace("PM", "");
                    }
               }

               // 単相制限（ユニット数によって表示の有無が決まる）
               if (struchk != string.Empty)
               {
                    // 測定ユニット数をチェック
                    if (int.TryParse(struchk, out iunitchk))
                    {
                         // A unit digit above the unit count rejects the source. Example: with
                         // unitnum 4, P5 is rejected and P4 passes.
                         if (unitnum < iunitchk)
                         {
                              bReturn = false;
                         }
                    }
                    else
                    {
                         // A value that does not parse as an integer is also rejected.
                         bReturn = false;
                    }
               }

               // この時だけ、結線方式のチェック
               if (strpm != string.Empty)
               {
                    // A group source passes only where the wiring forms that group. TYPE1 accepts
                    // none, TYPE4 accepts 12, 34 and 56, and TYPE7 accepts 123 and 456. Unit count
                    // is not tested for groups, and a wiring value without a case, such as NONE,
                    // leaves the result unchanged.
                    switch (wiring)
                    {
                         // 単相2線式*6には該当する結線がない
                         case WIRING.TYPE1_1P2W_1P2W_1P2W_1P2W_1P2W_1P2W:
                              {
                                   bReturn = false;
                              }
                              break;

                         // 単相3線式等*1 + 単相2線式*4
                         case WIRING.TYPE2_1P3W3P3W2M_1P2W_1P2W_1P2W_1P2W:
                              {
                                   // Only 12 is accepted here, so P34, P45, P56, P123 and P456 are
                                   // rejected.
                                   if (strpm != "12")
                                   {
                                        bReturn = false;
                                   }
                              }
                              break;

                         // 単相3線式等 + 単相2線式 + 単相3線式等 + 単相2線式
                         case WIRING.TYPE3_1P3W3P3W2M_1P2W_1P3W3P3W2M_1P2W:
                              {
                                   if (strpm != "12" && strpm != "45")
                                   {
                                        bReturn = false;
                                   }
                              }
                              break;

                         // 単相3線式等*3
                         case WIRING.TYPE4_1P3W3P3W2M_1P3W3P3W2M_1P3W3P3W2M:
                              {
                                   if (strpm != "12" && strpm != "34" && strpm != "56")
                                   {
                                        bReturn = false;
                                   }
                              }
                              break;

                         // 3相*1 + 単相2線式*3
                         case WIRING.TYPE5_3P3W3M3V3A3P4W_1P2W_1P2W_1P2W:
                              {
                                   // Only the three-phase group 123 is accepted under this wiring.
                                   if (strpm != "123")
                                   {
                                        bReturn = false;
                                   }
                              }
                              break;

                         // 3相 + 単相3線式等 + 単相2線式
                         case WIRING.TYPE6_3P3W3M3V3A3P4W_1P3W3P3W2M_1P2W:
                              {
                                   if (strpm != "123" && strpm != "45")
                                   {
                                        bReturn = false;
                                   }
                              }
                              break;

                         // 3相*2
                         case WIRING.TYPE7_3P3W3M3V3A3P4W_3P3W3M3V3A3P4W:
                              {
                                   if (strpm != "123" && strpm != "456")
                                   {
                                        bReturn = false;
                                   }
                              }
                              break;
                    }
               }

               // 外部センサモードの制限
               if (strextchk != string.Empty)
               {
                    // PM1 passes only with the adapter present and the mode SINGLE or DUAL. PM2
                    // passes whenever the mode is DUAL, without a test of existext. IND mode
                    // rejects both.
                    if ((existext == EXTEXIST.EXTEXIST_ON && strextchk == "1" && (ext == EXTMODE.SINGLE || ext == EXTMODE.DUAL)) ||
                        (strextchk == "2" && ext == EXTMODE.DUAL))
                    {
                    }
                    else
                    {
                         bReturn = false;
                    }
               }

               // true unless one of the three checks above rejected the name.
               return bReturn;
          }

          /// <summary>
          /// Picks a UDF source list, m_UDF1 to m_UDF16, by number and requires every entry to pass
          /// IsUDFItemEnabled.
          /// </summary>
          private Boolean GetUDFItemEnabled(CMeasItem measureitem, int number, bool bMasterSetting = true)
          {
               // Slave設定からの判定ではUDFは無効とする
               if (!bMasterSetting)
               {
                    // Judging from slave settings rejects every UDF number, so the slave side
                    // always loses all four UDF bits when the device is open.
                    return false;
               }

               string[] stritems = null;

               switch (number)
               {
                    case 1:                                      // udf1
                         stritems = m_UDF1;
                         break;

                    case 2:                                    // udf2
                         stritems = m_UDF2;
                         break;

                    case 3:                                    // udf3
                         stritems = m_UDF3;
                         break;

                    case 4:                                      // udf4
                         stritems = m_UDF4;
                         break;

                    case 5:                               // udf5
                         stritems = m_UDF5;
                         break;

                    case 6:                              // udf6
                         stritems = m_UDF6;
                         break;

                    case 7:                             // udf7
                         stritems = m_UDF7;
                         break;

                    case 8:                             // udf8
                         stritems = m_UDF8;
                         break;

                    case 9:                           // udf9
                         stritems = m_UDF9;
                         break;

                    case 10:                              // udf10
                              stritems = m_UDF10;
                         break;

                    case 11:                              // udf11
                         stritems = m_UDF11;
                         break;

                    case 12:                            // udf12
                         stritems = m_UDF12;
                         break;

                    case 13:                          // udf13
                         stritems = m_UDF13;
                         break;

                    case 14:                      // udf14
                         stritems = m_UDF14;
                         break;

                    case 15:                     // udf15
                         stritems = m_UDF15;
                         break;

                    case 16:                   // udf16
                         stritems = m_UDF16;
                         break;
               }

               // Each string of the selected list is checked in turn, and the first rejection
               // returns false. An empty list passes.
               foreach (string p1 in stritems)
               {
                    if (!IsUDFItemEnabled(measureitem, p1,bMasterSetting))
                    {
                         return false;
                    }
               }
               return true;
          }

          private Boolean IsUDFItemEnabled(CMeasItem measureitem, string stritem, bool bMasterSetting = true)
          {
               // Returns true for every argument, so a UDF number is rejected only on the slave
               // side.
               return true;
          }
     }
}
