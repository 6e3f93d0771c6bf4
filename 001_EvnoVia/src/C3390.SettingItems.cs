/*
 * Builds, for the C3390 partial class, the setting items for four groups: calculation and noise
 * analysis, hold/integration/timer control, interface and saving, and system settings. Each
 * builder returns a new CSettingItem array in a fixed order, mixing label rows with list, time,
 * address and action items. Each selectable entry pairs a value string with a display string that
 * starts with list_padding. The averaging-mode and display-color choices come from separate
 * virtual helpers, so a derived class can replace them. The time-control and interface builders
 * both take the caller's interval list and put it behind the same :INTER header, and the interface
 * builder also stores its record-items item in m_CsvSetting.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using EvnoVia.Properties;

namespace EvnoVia
{
    public partial class C3390 : CCommTarget
    {
        /// <summary>
        /// Returns the efficiency/loss calculation and noise-analysis items, followed by the
        /// averaging, zero-cross filter and auto-range choices. Every display string starts with
        /// list_padding, so the default empty padding shows the bare text (for example "500kS/s")
        /// and a padding of two spaces shows "  500kS/s". Each list item's default argument matches
        /// the value string of one of its own entries, such as "10KS" for sampling and "1000" for
        /// points. A new array is built on every call.
        /// </summary>
        protected virtual CSettingItem[] CreateSettingItems_Calc(string list_padding = "")
        {
            // Sets the number of calculation slots; the label row further down has exactly three
            // column titles (η1/Loss1 to η3/Loss3), so changing this count also calls for changing
            // that row.
            const int MAX_CALC_NUM = 3;

            // A jagged array with a single row of MAX_CALC_NUM strings; the one row is handed to
            // both the PIN and POUT items as their choice table.
            string[][] list_3390_calc = new string[][]{ new string[MAX_CALC_NUM] };
            // Fills the row with one-based text, so with MAX_CALC_NUM = 3 the row becomes {"1",
            // "2", "3"}; the headers those items receive carry a {0} slot next to CALC.
            for (int i = 0; i < MAX_CALC_NUM; i++)
                list_3390_calc[0][i] = (i + 1).ToString();

            // The averaging choices come from a virtual helper so a derived class can change them;
            // the AVE:MODE item below names "OFF" as its default, so any replacement list should
            // keep an entry whose value is "OFF".
            ArrayList list_avg = CreateAverageSettingItemList(list_padding);

            // Items are listed in this order, with empty-text label items placed between groups to
            // separate them. Every item gets two header strings, a short form and a long form of
            // the same colon-separated path, such as ":FFT:SAMP" and ":FFT:SAMPLING". The
            // window-type entries use numeric value strings "0" to "2" with the names only in the
            // display text, and their format argument is "F0" like the points list.
            CSettingItem[] setting_items = new CSettingItem[]
            {
                new CSettingLabelItem(string.Empty,     null),
                new CSettingLabelItem(string.Empty,     new string[]{ "η1/Loss1", "η2/Loss2", "η3/Loss3" }),
                new CSettingValiableListItem(Resources.STR_EFF_LOSS_CALC_PIN, ":CALC{0}:PIN", ":CALCULATE{0}:PIN", 1,
                                              "P1", list_3390_calc, CSettingItem.ATTRIUTE.NONE, list_padding, "F"),
                new CSettingValiableListItem(Resources.STR_EFF_LOSS_CALC_POUT, ":CALC{0}:POUT", ":CALCULATE{0}:POUT", 1,
                                              "P1", list_3390_calc, CSettingItem.ATTRIUTE.NONE, list_padding, "F"),
                new CSettingLabelItem(string.Empty,     new string[]{ "" }),

                new CSettingLabelItem(string.Empty,     new string[]{ Resources.STR_NOISE_ANALYSIS }),

                new CSettingListItem(Resources.STR_SAMPLING_FREQ, ":FFT:SAMP", ":FFT:SAMPLING", new ArrayList()
                    {   new CSettingValue("500KS",  list_padding + "500kS/s"),      // 500kS/s 
                        new CSettingValue("250KS",  list_padding + "250kS/s"),      // 250kS/s 
                        new CSettingValue("100KS",  list_padding + "100kS/s"),      // 100kS/s 
                        new CSettingValue("50KS",   list_padding + "50kS/s"),       // 50kS/s 
                        new CSettingValue("25KS",   list_padding + "25kS/s"),       // 25kS/s 
                        new CSettingValue("10KS",   list_padding + "10kS/s") },     // 10kS/s 
                    "10KS", null, CSettingItem.ATTRIUTE.NONE, "F"),

                new CSettingListItem(Resources.STR_POINTS, ":FFT:POIN", ":FFT:POINT", new ArrayList()
                    {   new CSettingValue("1000",   list_padding + "1000"),     // 1,000
                        new CSettingValue("5000",   list_padding + "5000"),     // 5,000
                        new CSettingValue("10000",  list_padding + "10000"),    // 10,000
                        new CSettingValue("50000",  list_padding + "50000")},   // 50,000
                    "1000", null, CSettingItem.ATTRIUTE.NONE, "F0"),

                new CSettingListItem(Resources.STR_LOWERST_NOISE, ":FFT:LOW", ":FFT:LOWERFREQ", new ArrayList()
                    {   new CSettingValue("OFF",    list_padding + "0kHz"),     // OFF
                        new CSettingValue("1KHZ",   list_padding + "1kHz"),     // 1kHz 
                        new CSettingValue("2KHZ",   list_padding + "2kHz"),     // 2kHz 
                        new CSettingValue("3KHZ",   list_padding + "3kHz"),     // 3kHz 
                        new CSettingValue("4KHZ",   list_padding + "4kHz"),     // 4kHz 
                        new CSettingValue("5KHZ",   list_padding + "5kHz"),     // 5kHz 
                        new CSettingValue("6KHZ",   list_padding + "6kHz"),     // 6kHz 
                        new CSettingValue("7KHZ",   list_padding + "7kHz"),     // 7kHz 
                        new CSettingValue("8KHZ",   list_padding + "8kHz"),     // 8kHz 
                        new CSettingValue("9KHZ",   list_padding + "9kHz"),     // 9kHz
                        new CSettingValue("10KHZ",  list_padding + "10kHz") },  // 10kHz
                    "OFF", null, CSettingItem.ATTRIUTE.NONE, "F"),

                new CSettingListItem(Resources.STR_ANALYSIS_CH, ":FFT:ITEM", ":FFT:ITEM", new ArrayList()
                    {   new CSettingValue("CH1", list_padding + "CH1"),
                        new CSettingValue("CH2", list_padding + "CH2"),
                        new CSettingValue("CH3", list_padding + "CH3"),
                        new CSettingValue("CH4", list_padding + "CH4") },
                    "CH1", null, CSettingItem.ATTRIUTE.NONE, "F"),

                new CSettingListItem(Resources.STR_FFT_WINDOW_TYPE, ":FFT:WIND", ":FFT:WINDOW", new ArrayList()
                    {   new CSettingValue("0", list_padding + "Rect"),       // REC
                        new CSettingValue("1", list_padding + "Hanning"),    // HANNING
                        new CSettingValue("2", list_padding + "Flat top") }, // FLAT TOP
                    "0", null, CSettingItem.ATTRIUTE.NONE, "F0"),

                new CSettingLabelItem(string.Empty, new string[]{ "" }),
                new CSettingLabelItem(string.Empty, new string[]{ "" }),
                new CSettingListItem(Resources.STR_AVG_MODE, ":AVE:MODE", ":AVERAGING:MODE", list_avg,
                                     "OFF", null, CSettingItem.ATTRIUTE.NONE, "F"),
                new CSettingListItem(Resources.STR_ZERO_CROSS_FILTER, ":FILT", ":FILTER", new ArrayList()
                    {   new CSettingValue("OFF",    list_padding + "OFF"),
                        new CSettingValue("WEAK",   list_padding + Resources.STR_WEAK),
                        new CSettingValue("STRONG", list_padding + Resources.STR_STRONG) },
                     "OFF", null, CSettingItem.ATTRIUTE.NONE, "F"),
                new CSettingListItem(Resources.STR_AUTO_RANGE, ":AUTO", ":AUTORANGE", new ArrayList()
                    {   new CSettingValue("NARROW", list_padding + Resources.STR_NARROW),
                        new CSettingValue("WIDE",   list_padding + Resources.STR_WIDE) },
                    "NARROW", null, CSettingItem.ATTRIUTE.NONE, "F"),
            };

            // The caller receives a fresh array whose items are not shared with earlier calls.
            return setting_items;
        }

        /// <summary>
        /// Returns the four averaging choices OFF, FAST, MID and SLOW, each shown with list_padding
        /// in front. This is the default list used by CreateSettingItems_Calc for the AVE:MODE
        /// item; overriding it changes that item's choices.
        /// </summary>
        protected virtual ArrayList CreateAverageSettingItemList(string list_padding = "")
        {
            // A new ArrayList on each call, so a caller that changes the returned list does not
            // affect later calls.
            ArrayList list_avg = new ArrayList()
            {
                new CSettingValue("OFF",    list_padding + "OFF"),
                new CSettingValue("FAST",   list_padding + "FAST"),       // FAST 
                new CSettingValue("MID",    list_padding + "MID"),
                new CSettingValue("SLOW",   list_padding + "SLOW")        // SLOW
            };

            return list_avg;
        }

        /// <summary>
        /// Returns the hold, integration, interval, timer and real-time control items.
        /// interval_list comes from the caller and is used as given; its entries must include a
        /// value "1min", because the interval item names that as its default. The same list, header
        /// pair and DATA_SRC_SHARE attribute are used again in CreateSettingItems_IF, so both
        /// groups expose one :INTER setting built from the same data.
        /// </summary>
        protected virtual CSettingItem[] CreateSettingItems_TimeCont(ArrayList interval_list, string list_padding = "")
        {
            // A label style centred in its cell and anchored on all four sides; it is applied only
            // to the integration start warning label, which is also marked FULL_WIDE_SETTING.
            CSettingLabelItem.STYLE state_align = new CSettingLabelItem.STYLE(
                ContentAlignment.MiddleCenter, true, (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom));

            // The hold and integration items take value entries with null display text and carry
            // both ALWAYS_ENABLE and REFLECT_OTHER, unlike the padded list items after them. The
            // timer label row has three columns (hour, minute, second), matching the three numbers
            // 1, 0, 0 given to the timer item. The real-time label row has five columns, from year
            // to minute, above the two start and end date items. Both date items start from
            // DateTime.Now, read at the moment this method runs, and accept years 2000 to 2079.
            CSettingItem[] setting_items = new CSettingItem[]
            {
                new CSettingHoldState(Resources.STR_HOLD, ":HOLD", ":HOLD", new ArrayList()
                    {   new CSettingValue("OFF", null),
                        new CSettingValue("ON", null), 
                        new CSettingValue("PEAK", null) }, "OFF", null,
                        (CSettingItem.ATTRIUTE.ALWAYS_ENABLE | CSettingItem.ATTRIUTE.REFLECT_OTHER)),

                new CSettingLabelItem(null, new string[]{ " ", " ", " " }),
                new CSettingLabelItem(null, new string[]{ " ", Resources.STR_EXEC_IMMEDIATELY, Resources.STR_EXEC_IMMEDIATELY }),

                new CSettingIntegState3390(Resources.STR_INTEG, ":INTEG:STAT", ":INTEGRATE:STATE", new ArrayList()
                    {   new CSettingValue("START", null), 
                        new CSettingValue("STOP", null),
                        new CSettingValue("RESET", null) }, "STOP", null,
                        (CSettingItem.ATTRIUTE.ALWAYS_ENABLE | CSettingItem.ATTRIUTE.REFLECT_OTHER)),

                new CSettingLabelItem(      null,   new string[]{Resources.STR_INTEG_START_WARNING},
                                                    state_align, CSettingItem.ATTRIUTE.FULL_WIDE_SETTING),

                new CSettingLabelItem(string.Empty, null),  // spacer

                new CSettingListItem(Resources.STR_TIME_INTERVAL, ":INTER", ":INTERVAL", interval_list, "1min", null,
                    CSettingItem.ATTRIUTE.DATA_SRC_SHARE, "F"),

                new CSettingLabelItem(      string.Empty, new string[]{ "" }),
                new CSettingLabelItem(      string.Empty, new string[]{ "" }),

                new CSettingListItem(Resources.STR_TIMER_MODE, ":TIME:CONT", ":TIMER:CONTROL", new ArrayList()
                    {   new CSettingValue("OFF", list_padding + "OFF"),
                        new CSettingValue("ON",  list_padding + "ON") }, "OFF", null,
                        CSettingItem.ATTRIUTE.REFLECT_OTHER, "F"),

                new CSettingLabelItem(string.Empty, new string[]{ list_padding + Resources.STR_HOUR, 
                    list_padding + Resources.STR_MINUTE, list_padding + Resources.STR_SECOND }),

                new CSettingTime_Pw6001(Resources.STR_TIMER_SETTING, ":TIME:TIME", ":TIMER:TIME", 1, 0, 0, 
                                            CSettingItem.ATTRIUTE.NONE),

                new CSettingLabelItem(      string.Empty, new string[]{ "" }),
                new CSettingLabelItem(      string.Empty, new string[]{ "" }),

                new CSettingListItem(Resources.STR_REAL_TIME, ":STIM:CONT", ":STIME:CONTROL", new ArrayList()
                    {   new CSettingValue("OFF", list_padding + "OFF"),
                        new CSettingValue("ON",  list_padding + "ON") }, "OFF", null,
                        CSettingItem.ATTRIUTE.REFLECT_OTHER, "F"),

                new CSettingLabelItem(      string.Empty, new string[]{
                                                list_padding + Resources.STR_YEAR,
                                                list_padding + Resources.STR_MONTH,
                                                list_padding + Resources.STR_DAY,
                                                list_padding + Resources.STR_HOUR,
                                                list_padding + Resources.STR_MINUTE }),


                new CSettingDateTime(Resources.STR_REAL_TIME_START_TIME, ":STIM:STAR", ":STIME:STARTTIME",
                            DateTime.Now, new CSettingDateTime.YEAR_RANGE(2000, 2079)),
                new CSettingDateTime(Resources.STR_REAL_TIME_END_TIME, ":STIM:STOP", ":STIME:STOP",
                            DateTime.Now, new CSettingDateTime.YEAR_RANGE(2000, 2079)),

            };

            // Like the other builders, a new array is returned, so each call also creates new date
            // items with the current time.
            return setting_items;
        }


        /// <summary>
        /// Returns the synchronisation, saving, RS-232C and LAN items. Unlike the other builders
        /// this method is not virtual. It also replaces m_CsvSetting with a new record-items object
        /// on every call, and that same object is placed in the returned array, so the field and
        /// the array always refer to one instance from the latest call.
        /// </summary>
        protected CSettingItem[] CreateSettingItems_IF(ArrayList interval_list, string list_padding = "")
        {
            // The baud-rate list is built once and held in a local because it is used in one of
            // two places, depending on the exact runtime type: inside the RS-232C group for C3390
            // itself, or directly as a top-level item otherwise. It is DISP_ONLY and defaults to
            // "38400BPS".
            CSettingItem setting_disp = new CSettingListItem(Resources.STR_COMM_SPEED, ":RS232:BAUD", ":RS232C:BAUD", new ArrayList()
                    {   new CSettingValue("9600BPS",  list_padding + "9600bps"),        // 9600bps
                        new CSettingValue("19200BPS", list_padding + "19200bps"), // 19200bps
                        new CSettingValue("38400BPS", list_padding + "38400bps") },      // 38400bps
                    "38400BPS", null, CSettingItem.ATTRIUTE.DISP_ONLY, "F");

            // Assigning the field here, before the array is built, lets the array below include
            // the same object as m_CsvSetting.
            m_CsvSetting = (new CSettingSaveItem3390(Resources.STR_RECORD_ITEMS, null, null, null, null,
                                                   CSettingItem.ATTRIUTE.NONE));

            // Checks the exact runtime type, not inheritance, so any class derived from C3390
            // takes the second branch. For C3390 the label row gets two columns (connection and
            // communication speed); for a derived type it gets the single title "RS-232C",
            // matching the single baud item placed below it.
            string[] rs_comm_end = this.GetType() == typeof(C3390) ? 
                             (new string[] { Resources.STR_CONNECTION, Resources.STR_COMM_SPEED }) : (new string[] { "RS-232C" });

            // The manual and auto save groups each pair a media list with a folder text box whose
            // default is "HI3390", and both are ALWAYS_ENABLE complex items. The auto-save media
            // entry uses the header ":CARD:AUTO:SAVE" for its short form but ":SAVE:AUTO:SAVE" for
            // its long form. The conditional near the end uses the same type test as rs_comm_end:
            // a C3390 gets an RS-232C complex item holding the connection list and setting_disp,
            // and a derived type gets setting_disp alone. The three LAN address items are
            // DISP_ONLY and start from four zero octets.
            CSettingItem[] setting_items = new CSettingItem[]
            {
                new CSettingLabelItem(string.Empty, null),
                new CSettingListItem(Resources.STR_CONTROL, ":SYNC:CONT", ":SYNC:CONTROL", new ArrayList()
                    {   new CSettingValue("MASTER", list_padding + Resources.STR_MASTER),
                        new CSettingValue("SLAVE",  list_padding + Resources.STR_SLAVE) },
                    "MASTER", null, CSettingItem.ATTRIUTE.NONE, "F"),
                new CSettingListItem(Resources.STR_SYNC_EVENT, ":SYNC:EVEN", ":SYNC:EVENTITEM", new ArrayList()
                    {   new CSettingValue("HOLD", list_padding + "HOLD"),
                        new CSettingValue("SAVE", list_padding + "SAVE"),
                        new CSettingValue("COPY", list_padding + "COPY") },
                    "HOLD", null, CSettingItem.ATTRIUTE.NONE, "F"),

                new CSettingLabelItem(      string.Empty, new string[]{""}),
                new CSettingLabelItem(      string.Empty, new string[]{ Resources.STR_MEDIA, Resources.STR_SAVE_FOLDER }),
                new CSettingComplexItem(Resources.STR_MANUAL_SAVE_SETTING, new CSettingItem[]
                    { new CSettingListItem(Resources.STR_MEDIA, ":SAVE:MEDI", ":SAVE:MEDIA", new ArrayList()
                            {   new CSettingValue("CARD",   list_padding + Resources.STR_CF_CARD),
                                new CSettingValue("MEMORY", list_padding + Resources.STR_USB_MEMORY) },
                            "CARD", null, CSettingItem.ATTRIUTE.NONE, "F"),
                      new CSettingDispFolderTextBox(Resources.STR_MANUAL_SAVE_FOLDER, ":SAVE:FOLD", ":SAVE:FOLDERNAME", 
                               "HI3390", null, CSettingItem.ATTRIUTE.NONE, 8)},
                    CSettingItem.ATTRIUTE.ALWAYS_ENABLE),

                new CSettingLabelItem(string.Empty, null),

                new CSettingLabelItem(      string.Empty, new string[]{ Resources.STR_AUTO_SAVE, Resources.STR_SAVE_FOLDER }),
                new CSettingComplexItem(Resources.STR_AUTO_SAVE_SETTING, new CSettingItem[]
                    { new CSettingListItem(Resources.STR_MEDIA, ":CARD:AUTO:SAVE", ":SAVE:AUTO:SAVE", new ArrayList()
                            {   new CSettingValue("OFF",    list_padding + "OFF"),
                                new CSettingValue("ON",     list_padding + "ON") },
                            "OFF", null, CSettingItem.ATTRIUTE.REFLECT_OTHER, "F"),
                      new CSettingDispFolderTextBox(Resources.STR_AUTO_SAVE_FOLDER, ":SAVE:AUTO:FOLD", ":SAVE:AUTO:FOLDERNAME", 
                               "HI3390", null, CSettingItem.ATTRIUTE.NONE, 8)},
                    CSettingItem.ATTRIUTE.ALWAYS_ENABLE),

                new CSettingListItem(Resources.STR_TIME_INTERVAL, ":INTER", ":INTERVAL", interval_list, "1min", null,
                    CSettingItem.ATTRIUTE.DATA_SRC_SHARE, "F"),

                m_CsvSetting,

         	    new CSettingLabelItem(string.Empty, null), 
                new CSettingLabelItem(string.Empty, rs_comm_end), 

                this.GetType() == typeof(C3390) ?
                    (new CSettingComplexItem("RS-232C",  new CSettingItem[]  
                    {
                        new CSettingListItem(null, ":RS232:CONN", ":RS232C:CONNECT", new ArrayList()
                            {   new CSettingValue("PC",     list_padding + "OFF"),
                                new CSettingValue("PRINTER",list_padding + Resources.STR_PRINTER),
                                new CSettingValue("THERMO", list_padding + Resources.STR_THERMO) },
                            "PC", null, CSettingItem.ATTRIUTE.REFLECT_OTHER, "F"),

                        setting_disp    // RS232 baud rate setting

                        }, CSettingItem.ATTRIUTE.ALWAYS_ENABLE )) : setting_disp,

                new CSettingLabelItem(      string.Empty, null),
                new CSettingLabelItem(      string.Empty, new string[]{ "LAN" }),
                  

                new CSettingIpAddr(Resources.STR_LAN_IP_ADDR, ":IP:ADDR", ":IP:ADDRESS", new int[]{0, 0, 0, 0}, CSettingItem.ATTRIUTE.DISP_ONLY),
                new CSettingIpAddr(Resources.STR_LAN_IP_MASK, ":IP:SUBN", ":IP:SUBNETMASK", new int[]{0, 0, 0, 0}, CSettingItem.ATTRIUTE.DISP_ONLY),
                new CSettingIpAddr(Resources.STR_LAN_IP_GATEWAY, ":IP:DEF", ":IP:DEFAULTGATEWAY", new int[]{0, 0, 0, 0}, CSettingItem.ATTRIUTE.DISP_ONLY),
            };

            // The returned array contains m_CsvSetting, so later changes made through either
            // reference affect the same item.
            return setting_items;
        }
        /// <summary>
        /// Returns the language, color, beeper, backlight, start screen, zero suppression, clock,
        /// reset and demagnetise items. The color choices come from the virtual
        /// CreateColorSettingItemList, and the color item defaults to "COLOR1", so an overriding
        /// list should keep a "COLOR1" entry. The clock label row has six columns, year to second,
        /// matching the DATE_YEAR | DATE_TIME style of the clock item, which starts at DateTime.Now
        /// and accepts years 2000 to 2079. The clock item and the CSettingSendTimeExec item that
        /// follows both use the ":CLOC" header. The reset button sends "*RST" for both header forms
        /// and is given null for its last two arguments.
        /// </summary>
        protected virtual CSettingItem[] CreateSettingItems_System(string list_padding = "")
        {
            // Fetched before the array is built so that a derived class's color list is used in
            // place of the default one.
            ArrayList list_color = CreateColorSettingItemList(list_padding);

            // The array is returned directly without a local; like the other builders, each call
            // creates new item objects. Several empty label items sit between the groups as
            // spacers.
            return new CSettingItem[]
            {
                new CSettingLabelItem(string.Empty, null),

                new CSettingListItem(Resources.STR_LANGUAGE, ":LANG", ":LANG",
                                        new ArrayList( ) { 
                                        new CSettingValue("JAPANESE", list_padding + "JAPANESE"),    // PW3390
                                        new CSettingValue("ENGLISH", list_padding + "ENGLISH"),
                                        new CSettingValue("CHINESE", list_padding + "CHINESE")},
                                    "JAPANESE", null, (CSettingItem.ATTRIUTE.ALWAYS_ENABLE | CSettingItem.ATTRIUTE.HAS_CAPTION), "F"),

                new CSettingListItem(Resources.STR_COLOR, ":DISP:SET:COL", ":DISPLAY:SET:COLOR",
                                        list_color, "COLOR1", null, (CSettingItem.ATTRIUTE.ALWAYS_ENABLE | CSettingItem.ATTRIUTE.HAS_CAPTION), "F"),

                new CSettingListItem(Resources.STR_BEEP, ":BEEP", ":BEEPER",
                                        new ArrayList( ) { 
                                        new CSettingValue("OFF", list_padding + "OFF"),    // PW3390
                                        new CSettingValue("ON",  list_padding + "ON")},
                                    "ON", null, CSettingItem.ATTRIUTE.ALWAYS_ENABLE, "F"),

                new CSettingLabelItem(string.Empty, null),


                new CSettingListItem(Resources.STR_LCD_BACKLIGHT, ":BACK", ":BACKLIGHT",    // PW3390
                                        new ArrayList( ) { 
                                        new CSettingValue("ON", list_padding + "ON"),
                                        new CSettingValue("1MIN",  list_padding + "1min"),
                                        new CSettingValue("5MIN",  list_padding + "5min"),
                                        new CSettingValue("10MIN", list_padding + "10min"),
                                        new CSettingValue("30MIN", list_padding + "30min"),
                                        new CSettingValue("60MIN", list_padding + "60min") },
                                    "ON", null, CSettingItem.ATTRIUTE.ALWAYS_ENABLE, "F"),

                new CSettingListItem(Resources.STR_START_SCREEN, ":DISP:SET:STAR", ":DISPLAY:SET:STARTING",    // PW3390
                                        new ArrayList( ) { 
                                        new CSettingValue("BACKUP", list_padding + Resources.STR_START_SCREEN_LAST),
                                        new CSettingValue("WIRING",  list_padding + Resources.STR_START_SCREEN_WIRING)},
                                    "WIRING", null, (CSettingItem.ATTRIUTE.ALWAYS_ENABLE | CSettingItem.ATTRIUTE.HAS_CAPTION), "F"),

                new CSettingListItem(Resources.STR_ZERO_SUPPRESS, ":ZERO", ":ZEROSP", new ArrayList()
                    {   new CSettingValue("OFF",    list_padding + "OFF"),
                        new CSettingValue("0.1%",   list_padding + "0.1%f.s."),
                        new CSettingValue("0.5%",   list_padding + "0.5%f.s.") },
                    "OFF", null, CSettingItem.ATTRIUTE.WIDE_SETTING, "F"),

                new CSettingLabelItem(string.Empty, null),
                new CSettingLabelItem(string.Empty, new string[]{
                                                list_padding + Resources.STR_YEAR,
                                                list_padding + Resources.STR_MONTH,
                                                list_padding + Resources.STR_DAY,
                                                list_padding + Resources.STR_HOUR,
                                                list_padding + Resources.STR_MINUTE,
                                                list_padding + Resources.STR_SECOND }),

                new CSettingDateTime(Resources.STR_CLOCK,
                                        ":CLOC", ":CLOCK", DateTime.Now, new CSettingDateTime.YEAR_RANGE(2000, 2079),
                                        CSettingItem.ATTRIUTE.NONE, CSettingDateTime.STYLE.DATE_YEAR| CSettingDateTime.STYLE.DATE_TIME),

                new CSettingSendTimeExec(   "",
                                        ":CLOC", ":CLOC", CSettingItem.ATTRIUTE.NONE, CSettingSendTimeExec.STYLE.PC_TIME_WIDE),

                new CSettingLabelItem(string.Empty, null),
                new CSettingLabelItem(string.Empty, null),  // spacer

                new CSettingLabelItem(string.Empty, null),
                new CSettingResetButton(Resources.STR_SYSTEM_RESET, "*RST", "*RST", null, null),

                new CSettingLabelItem(string.Empty, null),
                new CSettingLabelItem(string.Empty, null),
                
                new CSettingDemagExec(Resources.STR_ZERO_ADJ, ":DEMA", ":DEMAG", CSettingItem.ATTRIUTE.WIDE_SETTING),

            };
        }

        /// <summary>
        /// Returns five color choices, COLOR1 to COLOR4 and MONO, each shown with list_padding in
        /// front. This is the default list for the display color item in CreateSettingItems_System,
        /// and a new list is created on every call.
        /// </summary>
        protected virtual ArrayList CreateColorSettingItemList(string list_padding = "")
        {
            return new ArrayList() // PW3390
                {   new CSettingValue("COLOR1", list_padding + "Color1"),
                    new CSettingValue("COLOR2", list_padding + "Color2"),
                    new CSettingValue("COLOR3", list_padding + "Color3"),
                    new CSettingValue("COLOR4", list_padding + "Color4"),
                    new CSettingValue("MONO",   list_padding + "Mono") };
        }
    }
}
