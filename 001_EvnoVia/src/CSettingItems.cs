/*
 * Groups the setting items of one tab and moves their values between the items, a device reached
 * through a shared CCommTarget, and settings files. SetItems must run first: it stores the item
 * array, links related items and gives each item the communication target that DownloadSetting and
 * UploadSetting use later. DownloadSetting joins every cell's query into one ";"-separated SCPI
 * string, splits it into chunks when it is long, and hands each answer back to the item and cell
 * that asked for it. UploadSetting sends each cell's command and holds delayed ones until the end.
 * Both open the target only when it is closed and close it again afterwards, and SkipProcedure
 * lets the download and control-update loops disable and step over items that a preceding item
 * marks as skipped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;
using System.Windows.Forms;

namespace EvnoVia
{
    /// <summary>
    /// 設定アイテム群の管理
    /// </summary>
    public class CSettingItems
    {
        #region Variables

        /// <summary>
        /// Tab name; WriteSettingStringForFile writes it behind COMMENT_HEADER as the first line of
        /// this tab's block in a saved settings file.
        /// </summary>
        public string m_TabLabel = string.Empty;
        /// <summary>
        /// セッティングアイテム配列
        /// </summary>
        public CSettingItem[] m_Items;
        /// <summary>
        /// 通信先情報
        /// </summary>
        private CCommTarget m_CommTarget;
        /// <summary>
        /// 設定アイテム内ColmnNum
        /// </summary>
        private int m_ColmnNum;
        /// <summary>
        /// Prefix that makes a saved line a comment; it is used both for the tab-label header and
        /// for commands of cells whose sending is disabled.
        /// </summary>
        private const string COMMENT_HEADER = "// "; // 保存ファイル中のComment記号

        #endregion

        #region Pubric propaty

        /// <summary>
        /// 設定アイテム内ColmnNum
        /// </summary>
        public int ColmnNum
        {
            get { return this.m_ColmnNum; }
        }

        /// <summary>
        /// テーブル行数（ColmnNum考慮前）
        /// </summary>
        public int RowNum
        {
            get
            {
                int num = 0;

                if (m_Items != null)
                {
                    for (int i = 0; i < this.m_Items.GetLength(0); i++)
                    {
                        // Adds the rows each item spans, so a table item of 4 rows and two
                        // single-row items give 6.
                        num += this.m_Items[i].IncludeNumY;
                    }
                }
                return num;
            }
        }

        /// <summary>
        /// 設定アイテム数
        /// </summary>
        public int ItemNum
        {
            get
            {
                int num = 0;

                if (m_Items != null)
                {
                    // Counts array slots, so null entries are included in the count.
                    num = this.m_Items.GetLength(0);
                }
                return num;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="target">通信先情報</param>
        /// <param name="tab_label">タブのラベル名</param>
        /// <param name="colmn_num">設定アイテムのColmn数</param>
        public CSettingItems(CCommTarget target, string tab_label, int colmn_num = 1)
        {
            this.m_CommTarget = target;
            this.m_TabLabel = tab_label;
            // colmn_num defaults to 1; DownloadSetting multiplies it into the capacity of its
            // per-query cell-position arrays.
            this.m_ColmnNum = colmn_num;
        }
        #endregion

        #region Public method

        /// <summary>
        /// Walks the array once, linking each item flagged RELATION_NEXT or RELATION_NEXT_REV to
        /// the next non-null item with a non-blank display label, and giving every non-null item
        /// the shared communication target.
        /// </summary>
        public void SetItems(CSettingItem[] items)
        {
            this.m_Items = items;
            if (m_Items != null)
            {
                //--- 通信情報をセット
                int num = this.m_Items.GetLength(0);
                CSettingItem rev_item = null;
                for (int row = 0; row < num; row++)
                {
                    CSettingItem item = this.m_Items[row];
                    if (item != null)
                    {

                        //--- 設定アイテムの排他制御用
                        if (rev_item != null)
                        {
                            // The pending item is checked before the current item can become the
                            // new pending one, so an item never links to itself, and items with
                            // blank labels in between are passed over.
                            if (!string.IsNullOrWhiteSpace(item.m_DispLabel))
                            {
                                rev_item.SetRelationSetting(item);
                                rev_item = null;
                            }
                        }
                        if (item.m_Attribute.HasFlag(CSettingItem.ATTRIUTE.RELATION_NEXT)
                            || item.m_Attribute.HasFlag(CSettingItem.ATTRIUTE.RELATION_NEXT_REV))
                        {
                            // A labelled item can be linked to the previous relation item and then
                            // wait for its own partner; a relation item still waiting at the end
                            // of the array stays unlinked.
                            rev_item = item;
                        }
                        //--- 通信ターゲット設定
                        item.SetCommTarget(this.m_CommTarget);
                    }
                }
            }
        }

        /// <summary>
        /// 機器からセッティングをロードする
        /// </summary>
        /// <param name="control_enable">コントロールの表示を有効化するか</param>
        /// <param name="regular_update">定期更新用の設定項目のみ対象にするか</param>
        /// <returns>成否</returns>
        public bool DownloadSetting(bool control_enable = true, bool regular_update = false)
        {
            // boo is the result; it stays false when items exist but there is no communication
            // target, or when an exception is caught before the answers are applied.
            bool boo = false;
            // is_opened starts true so that the finally block closes nothing unless this call
            // opened the connection itself.
            bool is_opened = true;

            try
            {
                if (this.m_Items == null)
                {
                    // 設定アイテムが無い場合も正常扱い
                    boo = true;
                }
                else if (this.m_CommTarget != null)
                {
                    is_opened = this.m_CommTarget.m_Opened;
                    if (!is_opened)
                    {
                        this.m_CommTarget.Open();
                    }

                    int num = this.m_Items.GetLength(0);
                    string q_elems = string.Empty;
                    string ans_elems = string.Empty;
                    string sep = string.Empty;
                    ArrayList val_list = new ArrayList();
                    // Capacity of the cell-position arrays, a budget of 32 queries per item and
                    // column: 10 items with ColmnNum 2 give 640 slots.
                    int query_size = num * this.ColmnNum * 32;
                    int[] x_list = new int[query_size];
                    int[] y_list = new int[query_size];
                    int x_ix = 0;

                    CSettingItem item;
                        // "*CLS" is the SCPI clear-status command; clearing first means the
                        // "*ESR?" read after the batch reflects events raised since this point.
                        this.m_CommTarget.SendCommand("*CLS");
                    for (int i = 0; i < num; i++)
                    {
                        item = this.m_Items[i];
                        if (item != null)
                        {
                            int val_y = item.IncludeNumY;
                            int val_x = item.IncludeNumX;
                            // With regular_update true only items flagged REGULAR_UPDATE are
                            // queried, and SkipProcedure runs only for items that pass this
                            // filter.
                            if ((!regular_update) || (item.m_Attribute.HasFlag(CSettingItem.ATTRIUTE.REGULAR_UPDATE)))
                                // 定期更新時は定期更新項目のみ対象
                            {
                                for (int y = 0; y < val_y; y++)//--- テーブル設定モードの場合行数分ループ
                                {
                                    for (int x = 0; x < val_x; x++)//--- テーブル設定モードの場合カラム数分ループ
                                    {
                                        // Cells are visited row by row, every column of a row
                                        // before the next row; a blank query means the cell has
                                        // nothing to read and gets no answer slot.
                                        string q = item.GetQueryString(x, y);
                                        if (!string.IsNullOrWhiteSpace(q))
                                        {
                                            q_elems = q_elems + sep + q;
                                            sep = ";";
                                            // val_list, x_list and y_list get one entry per query,
                                            // in the order the query was appended. This keeps
                                            // query index i aligned with its item and cell.
                                            val_list.Add(item);
                                            x_list[x_ix] = x;
                                            y_list[x_ix] = y;
                                            x_ix++;
                                        }
                                    }
                                }
                                // SkipProcedure disables the items this one marks as skipped and
                                // returns how many there are, so adding it to i moves the loop
                                // past them without querying them.
                                i += SkipProcedure(i);
                            }
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(q_elems))
                    {
                        // Batches of 1200 characters or more are sent as chunks from
                        // SplitQueryString; each chunk's answer is joined back with ";" so
                        // ans_elems reads as if the whole batch had been sent at once.
                        if ((1200 <= q_elems.Length)) // 最大長まで結合可能な設定を把握していないのと、計測結果要求が入るかもしれないので、余裕を持たせた長さに
                        {
                            foreach (string q in SplitQueryString(q_elems, 1200))
                            {
                                ans_elems = ans_elems + this.m_CommTarget.ExecQuery(q).Replace("\n", "") + ";"; //--- 機器へSCPI出力
                            }
                            // Drops the ";" added after the last chunk's answer so that splitting
                            // does not give an empty final answer.
                            if (ans_elems.EndsWith(";"))
                            {
                                ans_elems = ans_elems.Remove(ans_elems.Length - 1);
                            }
                        }
                        else
                        {
                            // Line feeds in the reply are removed so that the answer list is
                            // divided only at ";".
                            ans_elems = this.m_CommTarget.ExecQuery(q_elems).Replace("\n", ""); //--- 機器へSCPI出力
                        }

                    }

                    // When no cell had a query, ans_elems is empty and this gives one empty
                    // element, but the loop below does not run because x_ix is 0.
                    string[] ans_list = ans_elems.Split(';');
                    // Success is assumed here and only withdrawn below when the answers run out.
                    boo = true;
                    // The answer position advances by QueryAnsNum, because one query may return
                    // several ";"-separated values. This assumes every item in the batch returns
                    // exactly QueryAnsNum values; a mismatch shifts all later answers.
                    int ans_ix = 0;
                    for (int i = 0; i < x_ix; i++, ans_ix += item.QueryAnsNum)//SCPI問合せ結果レコード単位ループ
                    {
                        item = val_list[i] as CSettingItem;

                        //--- SCPIの問合せへの応答結果(機器から帰ってきたもの)整理
                        string[] ans_value = new string[item.QueryAnsNum];
                        for (int j = 0; j < item.QueryAnsNum; j++)
                        {
                            // Missing positions are filled with "---" so that SetValue always
                            // receives QueryAnsNum strings.
                            ans_value[j] = (ans_ix + j < ans_list.GetLength(0)) ? ans_list[ans_ix + j] : "---";
                        }

                        //--- 設定項目UIの更新
                        if (ans_ix >= ans_list.GetLength(0))//--- 問合せ応答の数が足りない
                        {
                            // Only a cell whose first answer position lies past the end of the
                            // list marks the download as failed; a cell with some of its answers
                            // missing gets "---" for them and does not.
                            boo = false;
                        }
                        bool backup = item.m_ControlEventEnable;
                        // The item's control events are off while SetValue writes the device
                        // value, and the earlier flag is put back afterwards rather than forced to
                        // true.
                        item.m_ControlEventEnable = false;
                        int x = x_list[i];
                        int y = y_list[i];

                        item.SetValue(x, y, ans_value, control_enable);

                        item.m_ControlEventEnable = backup;
                    }

                    // ESRの結果を確認してエラーが発生していたならば1つずつ項目を問い合わせ直す
                    bool err = false;
                    // "*ESR?" reads the event status register; a reply that parses to a nonzero
                    // integer means some query in the batch raised an error, and since the batch
                    // cannot tell which one, every cell is read again one by one. A reply that
                    // does not parse leaves err false.
                    string esr = this.m_CommTarget.ExecQuery("*ESR?");
                    int v = 0;
                    if (NumStringUtility.TryParseIntByInvariantCulture(esr, out v, System.Globalization.NumberStyles.Integer)
                        && v != 0)
                    {
                        err = true;
                    }

                    if (err)
                    {
                        for (int i = 0; i < num; i++)
                        {
                            item = this.m_Items[i];
                            if (item != null)
                            {
                                int val_y = item.IncludeNumY;
                                int val_x = item.IncludeNumX;
                                if ((!regular_update) || (item.m_Attribute.HasFlag(CSettingItem.ATTRIUTE.REGULAR_UPDATE)))
                                // 定期更新時は定期更新項目のみ対象
                                {
                                    for (int y = 0; y < val_y; y++)//--- テーブル設定モードの場合行数分ループ
                                    {
                                        for (int x = 0; x < val_x; x++)//--- テーブル設定モードの場合カラム数分ループ
                                        {
                                            string q = item.GetQueryString(x, y);
                                            if (!string.IsNullOrWhiteSpace(q))
                                            {
                                                // In the second pass each query is sent alone and
                                                // its whole reply, without line feeds, becomes a
                                                // one-element answer array; boo is not changed by
                                                // this pass.
                                                string[] ans_value = { this.m_CommTarget.ExecQuery(q).Replace("\n", "") };
                                                bool backup = item.m_ControlEventEnable;
                                                item.m_ControlEventEnable = false;
                                                item.SetValue(x, y, ans_value, control_enable);
                                                item.m_ControlEventEnable = backup;
                                            }
                                        }
                                    }
                                    // The same skipping as in the first pass, so skipped items are
                                    // not queried here either.
                                    i += SkipProcedure(i);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Exceptions are only written to the console; the method then returns whatever boo
                // held at that moment.
                Console.WriteLine("CSettingItems.LoadSetting():" + err.Message + "\n" + err.TargetSite);
            }
            finally
            {
                // The connection is closed only when this call opened it; is_opened can be false
                // only after it was read from a non-null target.
                if (!is_opened)
                {
                    this.m_CommTarget.Close();
                }
            }
            return boo;
        }
        /// <summary>
        /// 文字列selfを長さ(最大長さaSplitLen以下)で";"区切りで列挙する
        /// </summary>
        /// <param name="self"></param>
        /// <param name="aSplitLen"></param>
        /// <returns></returns>
        public static string[] SubstringAtCount(string self, int aSplitLen)
        {
            List<string> retList = new List<string>();

            // Cuts self into windows of at most aSplitLen characters and keeps each window only up
            // to its last ";", dropping that ";". For "AB;CD;EF" with aSplitLen 5 the windows are
            // "AB;CD", "CD;EF" and "EF", giving "AB", "CD" and "EF".
            for (int i = 0, len = self.Length; i < len; i++)
            {
                string tmp = String.Empty;

                //--- 定型長の文字列切り出し
                int sub_len = Math.Min(aSplitLen, (len - i));
                tmp = self.Substring(i, sub_len);

                int ii = tmp.LastIndexOf(";");
                if (0 <= ii)
                {
                    string added = tmp.Substring(0, ii);
                    retList.Add(added);
                    // i moves to the ";" that was cut at, and the loop's i++ then starts the next
                    // window just after it.
                    i = i + ii;
                }
                else
                {
                    retList.Add(tmp);
                    // A window with no ";" is added whole, and setting i to len ends the scan.
                    i = len;
                }
            }

            return retList.ToArray();
        }

        /// <summary>
        /// 文字列selfを長さ(最大長さaSplitLen以下)に";"区切りで最大化切り出し列挙する
        /// </summary>
        /// <param name="self">;区切りで連結された文字列</param>
        /// <param name="aSplitLen">切り出しの最大長</param>
        /// <returns></returns>
        public static string[] SplitQueryString(string self, int aSplitLen)
        {
            // Packs the ";"-separated queries of self into as few chunks as fit in aSplitLen,
            // keeping every query whole. For "A;BB;CCC" with aSplitLen 5, "A;BB" has length 4 and
            // adding "CCC" would exceed 5, so the result is "A;BB" and "CCC".
            List<string> retList = new List<string>();

            try
            {
                string[] q_list = self.Split(';');

                string added = string.Empty;

                foreach (string q in q_list)
                {
                    // added already ends with ";", so this compares the chunk length including the
                    // query about to join; a chunk made only of queries that fit never exceeds
                    // aSplitLen.
                    if (aSplitLen < (added.Length + q.Length))
                    {
                        if (added.EndsWith(";"))
                        {
                            added = added.Remove(added.Length - 1);
                        }
                        retList.Add(added);
                        added = string.Empty;
                        // The query that did not fit starts the next chunk.
                        added = added + q + ";";
                    }
                    else
                    {
                        added = added + q + ";";
                    }
                }
                // Flushes the last chunk, which holds at least the final query whenever self had
                // any text.
                if (0 < added.Length)
                {
                    if (added.EndsWith(";"))
                    {
                        added = added.Remove(added.Length - 1);
                    }
                    retList.Add(added);
                }
            }
            catch (Exception err)
            {
                Console.WriteLine("CSettingItems.SplitQueryString():" + err.Message + "\n" + err.TargetSite);
            }
            return retList.ToArray();
        }

        /// <summary>
        /// Turns an exponent string such as "1.5E3" into "1.5 " followed by what
        /// Exp3Value.Exp2SubUnit returns for 3. The string must contain "E" followed by text that
        /// int.Parse accepts, otherwise an exception is thrown.
        /// </summary>
        private string GetSubUnitValue(string strE3Value)
        {
            int index = strE3Value.IndexOf("E");
            string subUnit = "";

            subUnit = Exp3Value.Exp2SubUnit(int.Parse(strE3Value.Substring(strE3Value.IndexOf("E") + 1)));

            return string.Format("{0} {1}", strE3Value.Substring(0, index), subUnit);
        }

        /// <summary>
        /// For an item flagged m_Skip, disables every column control of the next m_SkipNum items
        /// and returns that count; any other item returns 0. For item 3 with m_SkipNum 2, items 4
        /// and 5 are disabled and 2 is returned.
        /// </summary>
        private int SkipProcedure(int item_no)
        {
            var item = m_Items[item_no];

            var skiped = 0;

            if (item != null && item.m_Skip)
            {
                for (skiped = 0; skiped < item.m_SkipNum; ++skiped)
                {
                    ++item_no;

                    var skip = m_Items[item_no];

                    var num_x = skip.IncludeNumX;

                    for (int x = 0; x < num_x; ++x)
                    {
                        // Each column is disabled separately because an item may span IncludeNumX
                        // columns.
                        skip.SetControlEnable(x, false);
                    }
                }
            }

            return skiped;
        }

        /// <summary>
        /// 機器に設定を転送する
        /// </summary>
        /// <returns>成否</returns>
        public bool UploadSetting()
        {
            bool boo = false;
            bool is_opened = true;

            try
            {
                // Nothing is sent when the target or the array is missing, and the result then
                // depends only on the status check below.
                if (this.m_CommTarget != null && this.m_Items != null)
                {
                    is_opened = this.m_CommTarget.m_Opened;
                    if (!is_opened)
                    {
                        this.m_CommTarget.Open();
                    }
                    ArrayList command_stock = new ArrayList();
                    CSettingItem item;
                    int num = this.m_Items.GetLength(0);
                    for (int i = 0; i < num; i++)
                    {
                        item = this.m_Items[i];
                        int val_x = item.IncludeNumX;
                        int val_y = item.IncludeNumY;
                        for (int y = 0; y < val_y; y++)//--- テーブル設定モードの場合行数分ループ
                        {
                            for (int x = 0; x < val_x; x++)//--- テーブル設定モードの場合カラム数分ループ
                            {
                                // A cell is sent only if its column allows sending, the item is
                                // not READ_ONLY and its command string is not blank.
                                if (item.IsSendCommandEneble(x))
                                {
                                    if (!item.m_Attribute.HasFlag(CSettingItem.ATTRIUTE.READ_ONLY))
                                    {
                                        string sndStr = item.GetCommandString(x, y);
                                        if (!string.IsNullOrWhiteSpace(sndStr))
                                        {
                                            // DELAY_UPLOAD commands are held and sent after every
                                            // other command, in the order they were collected.
                                            if (item.m_Attribute.HasFlag(CSettingItem.ATTRIUTE.DELAY_UPLOAD))
                                            {
                                                command_stock.Add(sndStr);
                                            }
                                            else
                                            {
                                                this.m_CommTarget.SendCommand(sndStr);

                                                // Each immediate send is checked at once; on a
                                                // status other than READY, the break leaves the
                                                // column loop and setting y and i to their limits
                                                // ends the other two loops. The delayed commands
                                                // collected so far are still sent below.
                                                if (this.m_CommTarget.m_Status != CCommTarget.STATUS.READY)
                                                {
                                                    boo = false;
                                                    x = val_x;
                                                    y = val_y;
                                                    i = num;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // 転送ファイル保存後の機器再起動に対応するために遅延コマンドを最後に送信する
                    for (int i = 0; i < command_stock.Count; i++)
                    {
                        string sndStr = command_stock[i] as string;

                        this.m_CommTarget.SendCommand(sndStr);
                        // Delayed sending stops at the first command that leaves the target not
                        // READY.
                        if (this.m_CommTarget.m_Status != CCommTarget.STATUS.READY)
                        {
                            break;
                        }
                    }
                }
                // The result is taken from the target's status after the last send, so the boo
                // assignments inside the loops do not decide it.
                boo = (this.m_CommTarget.m_Status == CCommTarget.STATUS.READY);
            }
            catch (Exception err)
            {
                Console.WriteLine("CSettingItems.UploadSetting():" + err.Message + "\n" + err.TargetSite);
            }
            finally
            {
                if (!is_opened)
                {
                    this.m_CommTarget.Close();
                }
            }
            return boo;
        }

        /// <summary>
        /// 各コントロールのenabel属性を更新
        /// </summary>
        /// <param name="control_enable">コントロールのenabelを有効化するか</param>
        /// <returns>成否</returns>
        public bool UpdateAllControls(bool control_enable = true)
        {
            bool boo = true;
            try
            {
                if (this.m_Items != null)
                {
                    int num = this.m_Items.GetLength(0);
                    bool[] CH_stat = null;

                    // CH構成を取得
                    if (this.m_CommTarget != null)
                    {
                        // CH_stat marks a channel true only when it is flagged both EXIST and
                        // SETTING; it stays null when there is no target.
                        CCommTarget.CH_STATUS[] status = this.m_CommTarget.GetChStatus();
                        int ch_num = status.GetLength(0);
                        CH_stat = new bool[ch_num];
                        for (int i = 0; i < ch_num; i++)
                        {
                            CH_stat[i] = false;
                            if ((status[i].HasFlag(CCommTarget.CH_STATUS.EXIST))
                                && (status[i].HasFlag(CCommTarget.CH_STATUS.SETTING)))
                            {
                                CH_stat[i] = true;
                            }
                        }
                    }

                    bool[] itemBackup = null;
                    var tmp_control_enable = control_enable;

                    // SkipProcedure runs in the increment, after the body for row and before
                    // ++row: for row 3 with m_SkipNum 2, rows 4 and 5 are disabled and the next
                    // row handled is 6.
                    for (int row = 0; row < num; row += SkipProcedure(row), ++row)
                    {
                        CSettingItem item = this.m_Items[row];
                        if (item != null)
                        {
                            // itemBackup carries the status that the previous handled item
                            // returned, so an item can base its enable state on the item before
                            // it.
                            bool[] updateStatus = item.UpdateControl(tmp_control_enable, CH_stat, itemBackup);
                            // The carried status is cleared after each use, so it reaches only the
                            // one item that follows.
                            itemBackup = null;
                            // Only an item flagged ALWAYS_ENABLE together with RELATION_NEXT or
                            // RELATION_NEXT_REV passes its status on.
                            if (item.m_Attribute.HasFlag(CSettingItem.ATTRIUTE.ALWAYS_ENABLE))
                            {
                                if (item.m_Attribute.HasFlag(CSettingItem.ATTRIUTE.RELATION_NEXT))
                                {
                                    itemBackup = updateStatus;
                                }
                                else if (item.m_Attribute.HasFlag(CSettingItem.ATTRIUTE.RELATION_NEXT_REV))
                                {
                                    itemBackup = updateStatus;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                Console.WriteLine("CSettingItems.UpdateAllControls():" + err.Message + "\n" + err.TargetSite);
            }
            // boo is never cleared, so this returns true even after a caught exception.
            return boo;
        }

        /// <summary>
        /// UpdateAllControlsで変更したEnableステータスを復元
        /// </summary>
        /// <returns>成否</returns>
        public bool RestoreControlEnableStatus()
        {
            bool boo = true;
            try
            {
                if (this.m_Items != null)
                {
                    int num = this.m_Items.GetLength(0);

                    for (int row = 0; row < num; row++)
                    {
                        CSettingItem item = this.m_Items[row];
                        if (item != null)
                        {
                            // Every non-null item restores its own enable status; no skipping is
                            // applied here.
                            item.RestoreEnableStatus();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                Console.WriteLine("CSettingItems.UpdateAllControls():" + err.Message + "\n" + err.TargetSite);
            }
            return boo;
        }

        /// <summary>
        /// 設定アイテムを検索
        /// </summary>
        /// <param name="setting_id"></param>
        /// <returns>見つかった設定アイテムへの参照</returns>
        public CSettingItem SearchSettingItem(string setting_id)
        {
            CSettingItem item = null;
            try
            {
                if (this.m_Items != null)
                {
                    int num = this.m_Items.GetLength(0);
                    for (int row = 0; row < num; row++)
                    {
                        CSettingItem val_item = this.m_Items[row];
                        if (val_item != null)
                        {
                            // Each item searches itself and whatever it contains, and the first
                            // match in array order is returned; null means no match or no items.
                            item = val_item.SearchSettingItem(setting_id);
                            if (item != null)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                Console.WriteLine("CSettingItems.SearchSettingItem():" + err.Message + "\n" + err.TargetSite);
            }
            return item;
        }


        /// <summary>
        /// 項目設定情報の保存ファイル用StremWriterを作成
        /// </summary>
        /// <param name="sw"></param>
        /// <returns>成否</returns>
        public bool WriteSettingStringForFile(StreamWriter sw)
        {
            bool boo = false;
            try
            {
                // Nothing is written and false is returned unless both the target and the items
                // are set.
                if (this.m_CommTarget != null && this.m_Items != null)
                {
                    string str;

                    string comment = COMMENT_HEADER + this.m_TabLabel;
                    sw.WriteLine(comment);

                    //--- コマンド文字列の生成
                    int num = this.m_Items.GetLength(0);
                    for (int i = 0; i < num; i++)
                    {
                        CSettingItem item = this.m_Items[i];
                        int val_x = item.IncludeNumX;
                        // Columns are the outer loop here, so a table item is saved column by
                        // column, the opposite of the order DownloadSetting queries in.
                        for (int x = 0; x < val_x; x++)//--- テーブル設定モードの場合カラム数分ループ
                        {
                            int val_y = item.IncludeNumY;
                            for (int y = 0; y < val_y; y++)//--- テーブル設定モードの場合行数分ループ
                            {
                                string detail = item.GetCommandString(x, y);
                                str = string.Empty;
                                if (!string.IsNullOrWhiteSpace(detail))
                                {
                                    // A cell whose column does not allow sending is still saved,
                                    // but behind COMMENT_HEADER so that it reads as a comment
                                    // line.
                                    if (!item.IsSendCommandEneble(x))//--- コメント扱いとして記録するための処理
                                    {
                                        str = str + COMMENT_HEADER;
                                    }
                                    str = str + detail;
                                    sw.WriteLine(str);
                                }
                            }
                        }
                    }
                    // A blank line closes this tab's block.
                    sw.WriteLine("");//--- もとファイルのNEW_LINE仕込み作法に則る
                    boo = true;
                }
            }
            catch (Exception err)
            {
                Console.WriteLine("CSettingItems.WriteSettingStringForFile():" + err.Message + "\n" + err.TargetSite);
            }
            return boo;
        }

        /// <summary>
        /// 設定ファイルを読み込みセッティングを設定アイテムに反映
        /// </summary>
        /// <param name="setting_data">設定ファイルデータ</param>
        /// <returns>該当データの有無</returns>
        public bool ReadSettingFromFile(string setting_data)
        {
            bool boo = false;
            try
            {
                // Without items GetLength throws, and the catch returns false.
                int num = this.m_Items.GetLength(0);
                for (int i = 0; i < num; i++)
                {
                    CSettingItem item = this.m_Items[i];
                    int val_x = item.IncludeNumX;
                    int val_y = item.IncludeNumY;
                    for (int x = 0; x < val_x; x++)//--- テーブル設定モードの場合カラム数分ループ
                    {
                        for (int y = 0; y < val_y; y++)//--- テーブル設定モードの場合行数分ループ
                        {
                            // A match ends the remaining rows of that column, yet the item's later
                            // columns are still tried; once any cell of an item matches, no later
                            // item is read.
                            if (item.ReadSettingStringFromFile(x, y, setting_data))
                            {
                                boo = true;
                                break;
                            }
                        }
                    }
                    if (boo)
                    {
                        break;
                    }
                }
            }
            catch (Exception err)
            {
                Console.WriteLine("CSettingItems.WriteSettingStringForFile():" + err.Message + "\n" + err.TargetSite);
            }
            return boo;
        }

        /// <summary>
        /// Gives every cell of every item the chance to take its value from bfData, and returns
        /// true unless an exception is caught.
        /// </summary>
        public bool ReadSettingFromBinaryFile(CSettingBinaryFileData bfData)
        {
            bool boo = false;
            try
            {
                int num = this.m_Items.GetLength(0);
                for (int i = 0; i < num; i++)
                {
                    CSettingItem item = this.m_Items[i];
                    int val_x = item.IncludeNumX;
                    int val_y = item.IncludeNumY;
                    for (int x = 0; x < val_x; x++)//--- テーブル設定モードの場合カラム数分ループ
                    {
                        for (int y = 0; y < val_y; y++)//--- テーブル設定モードの場合行数分ループ
                        {
                            item.ReadSettingDataFromBinaryFile(x, y, bfData);
                        }
                    }
                }
                boo = true;
            }
            catch (Exception err)
            {
                Console.WriteLine("CSettingItems.ReadSettingFromBinaryFile():" + err.Message + "\n" + err.TargetSite);
            }
            return boo;
        }
        #endregion

    }//.. End of CSettingItem
}
