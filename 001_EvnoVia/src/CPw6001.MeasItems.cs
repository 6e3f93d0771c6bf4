/*
 * Rebuilds, on each call to the BuildMeasItemData override, four instance tables that describe
 * what the digital power meter can measure, replacing whatever the fields held before. m_MeasItems
 * holds thirteen groups of item descriptors. m_MeasHarmItems points back into those groups by
 * (group, index) pairs. m_MeasCSVSaveItems_Pw6001 is a second thirteen-group list built from the
 * same item classes but with different third strings and some different units.
 * m_MeasItemCsvItem_ConvList is a flat table of seven-integer rows. Because the harmonic entries
 * address m_MeasItems by position, adding, removing or reordering items there changes which item
 * each of those pairs reaches.
 */
namespace EvnoVia
{
    public partial class CPw6001 : CCommTarget
    {
        /**
        * ディジタルパワーメータの計測可能項目のオブジェクトを再構築する.
        */
        public override
        void
        BuildMeasItemData()
        {
            m_MeasItems = new CMeasItemPw6001[][]
            {
                new CMeasItemPw6001[] /*{0}*/
                {
                    new CMeasItemPw6001InstOnly("Urms", "V", "Urms",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Umn", "V", "Umn",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Uac", "V", "Uac",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Udc", "V", "Udc",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Ufnd", "V", "Ufnd",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Upk+", "V", "PUpk",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Upk-", "V", "MUpk",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Uthd", "%", "Uthd",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Urf", "%", "Urf",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Uunb", "%", "Uunb",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123_456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("θU", "°", "Udeg",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                },

                new CMeasItemPw6001[] /*{1}*/
                {
                    new CMeasItemPw6001InstOnly("Irms", "A", "Irms",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Imn", "A", "Imn",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Iac", "A", "Iac",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Idc", "A", "Idc",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Ifnd", "A", "Ifnd",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Ipk+", "A", "PIpk",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Ipk-", "A", "MIpk",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Ithd", "%", "Ithd",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Irf", "%", "Irf",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Iunb", "%", "Iunb",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123_456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("θI", "°", "Ideg",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                },

                new CMeasItemPw6001[] /*{2}*/
                {
                    new CMeasItemPw6001InstOnly("P", "W", "P",          CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Pfnd", "W", "Pfnd",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("S", "VA", "S",         CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Sfnd", "VA", "Sfnd",   CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Q", "var", "Q",        CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Qfnd", "var", "Qfnd",  CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("λ", "", "PF",          CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("λfnd", "", "PFfnd",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("φ", "°", "DEG",        CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.NONE),
                },

                new CMeasItemPw6001[] /*{3}*/
                {
                    new CMeasItem6001Integ("IH+", "Ah", "PIH",  CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 1, 1, 13, CMeasItem.OPTION.NONE),
                    new CMeasItem6001Integ("IH-", "Ah", "MIH",  CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 1, 1, 13, CMeasItem.OPTION.NONE),
                    new CMeasItem6001Integ("IH", "Ah", "IH",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 1, 1, 13, CMeasItem.OPTION.NONE),
                    new CMeasItem6001Integ("WP+", "Wh", "PWP",  CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 1, 1, 13, CMeasItem.OPTION.NONE),
                    new CMeasItem6001Integ("WP-", "Wh", "MWP",  CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 1, 1, 13, CMeasItem.OPTION.NONE),
                    new CMeasItem6001Integ("WP", "Wh", "WP",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 1, 1, 13, CMeasItem.OPTION.NONE),
                },


                new CMeasItemPw6001[] /*{4}*/
                {
                    new CMeasItemPw6001Motor("Tq", "Nm", "Tq",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_MOTOR12, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001Motor("Spd", "r/min", "Spd", CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_MOTOR12, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001Motor("Pm", "W", "Pm",       CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_MOTOR12, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001Motor("Slip", "%", "Slip",   CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_MOTOR12, 0, 1, 1, CMeasItem.OPTION.NONE),

                    new CMeasItemPw6001MotorCh("CH A",  "V",    "CHA", CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CHA,     0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001MotorCh("CH B",  "V",    "CHB", CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CHB,     0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001MotorCh("CH C",  "Hz",   "CHC", CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CHC,     0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001MotorCh("CH D",  "Hz",   "CHD", CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CHD,     0, 1, 1, CMeasItem.OPTION.NONE),
                },

                new CMeasItemPw6001[] /*{5}*/
                {
                    new CMeasItemPw6001InstOnly("f", "Hz", "FREQ",   CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("η", "%", "Eff",     CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_ITEM1234, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Loss", "W", "Loss", CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_ITEM1234, 0, 1, 1, CMeasItem.OPTION.NONE),

                    new CMeasItemPw6001UDF("UDF1-4", "", "UDF1",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_ITEM1234, 0, 1, 0, CMeasItem.OPTION.NONE, 0x01),
                    new CMeasItemPw6001UDF("UDF5-8", "", "UDF5",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_ITEM1234, 0, 1, 0, CMeasItem.OPTION.NONE, 0x05),
                    new CMeasItemPw6001UDF("UDF9-12", "", "UDF9",   CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_ITEM1234, 0, 1, 0, CMeasItem.OPTION.NONE, 0x09),
                    new CMeasItemPw6001UDF("UDF13-16", "", "UDF13", CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_ITEM1234, 0, 1, 0, CMeasItem.OPTION.NONE, 0x0D),

                    new CMeasItem6001IntegTime("ETIME", "sec", "ETIME", CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_NONE, 0, 0, 0, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("msec", "", "ETIME(ms)", CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_NONE, 0, 0, 0, CMeasItem.OPTION.NONE),
                },


                new CMeasItemPw6001[] /*{6}*/
                {
                    new CMeasItemPw6001InstOnly("SlvUrms", "V", "SlvUrms",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("SlvUmn", "V", "SlvUmn",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("SlvUac", "V", "SlvUac",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("SlvUdc", "V", "SlvUdc",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("SlvUfnd", "V", "SlvUfnd",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("SlvUpk+", "V", "SlvPUpk",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("SlvUpk-", "V", "SlvMUpk",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("SlvUthd", "%", "SlvUthd",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("SlvUrf", "%", "SlvUrf",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("SlvUunb", "%", "SlvUunb",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123_456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("SlvθU", "°", "SlvUdeg",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                },

                new CMeasItemPw6001[] /*{7}*/
                {
                    new CMeasItemPw6001InstOnly("SlvIrms", "A", "SlvIrms",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("SlvImn", "A", "SlvImn",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("SlvIac", "A", "SlvIac",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("SlvIdc", "A", "SlvIdc",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("SlvIfnd", "A", "SlvIfnd",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("SlvIpk+", "A", "SlvPIpk",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("SlvIpk-", "A", "SlvMIpk",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("SlvIthd", "%", "SlvIthd",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("SlvIrf", "%", "SlvIrf",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("SlvIunb", "%", "SlvIunb",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123_456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("SlvθI", "°", "SlvIdeg",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                },

                new CMeasItemPw6001[] /*{8}*/
                {
                    new CMeasItemPw6001InstOnly("SlvP", "W", "SlvP",        CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("SlvPfnd", "W", "SlvPfnd",  CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("SlvS", "VA", "SlvS",       CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("SlvSfnd", "VA", "SlvSfnd", CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("SlvQ", "var", "SlvQ",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("SlvQfnd", "var", "SlvQfnd",CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("Slvλ", "", "SlvPF",        CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("Slvλfnd", "", "SlvPFfnd",  CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("Slvφ", "°", "SlvDEG",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                },

                new CMeasItemPw6001[] /*{9}*/
                {
                    new CMeasItem6001Integ("SlvIH+", "Ah", "SlvPIH",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 1, 1, 13, CMeasItem.OPTION.SLAVE),
                    new CMeasItem6001Integ("SlvIH-", "Ah", "SlvMIH",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 1, 1, 13, CMeasItem.OPTION.SLAVE),
                    new CMeasItem6001Integ("SlvIH", "Ah", "SlvIH",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 1, 1, 13, CMeasItem.OPTION.SLAVE),
                    new CMeasItem6001Integ("SlvWP+", "Wh", "SlvPWP",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 1, 1, 13, CMeasItem.OPTION.SLAVE),
                    new CMeasItem6001Integ("SlvWP-", "Wh", "SlvMWP",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 1, 1, 13, CMeasItem.OPTION.SLAVE),
                    new CMeasItem6001Integ("SlvWP", "Wh", "SlvWP",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 1, 1, 13, CMeasItem.OPTION.SLAVE),
                },


                new CMeasItemPw6001[] /*{10}*/
                {
                    new CMeasItemPw6001Motor("SlvTq", "Nm", "SlvTq",        CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_MOTOR12, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001Motor("SlvSpd", "r/min", "SlvSpd",   CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_MOTOR12, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001Motor("SlvPm", "W", "SlvPm",         CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_MOTOR12, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001Motor("SlvSlip", "%", "SlvSlip",     CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_MOTOR12, 0, 1, 1, CMeasItem.OPTION.SLAVE),

                    new CMeasItemPw6001MotorCh("SlvCH A",  "V",    "SlvCHA", CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CHA,     0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001MotorCh("SlvCH B",  "V",    "SlvCHB", CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CHB,     0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001MotorCh("SlvCH C",  "Hz",   "SlvCHC", CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CHC,     0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001MotorCh("SlvCH D",  "Hz",   "SlvCHD", CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CHD,     0, 1, 1, CMeasItem.OPTION.SLAVE),
                },

                new CMeasItemPw6001[] /*{11}*/
                {
                    new CMeasItemPw6001InstOnly("Slvf", "Hz", "SlvFREQ",   CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("Slvη", "%", "SlvEff",     CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_ITEM1234, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("SlvLoss", "W", "SlvLoss", CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_ITEM1234, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                },

                // 12
                new CMeasItemPw6001[]
                {
                    new     CMeasItem6001HarmRms( "HU", "V", "HU",            CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456 ),
                    new     CMeasItem6001HarmCon( "HDU", "%", "HU",           CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456 ),
                    new     CMeasItem6001HarmPha( "HθU", "°", "HU",           CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456 ),

                    new     CMeasItem6001HarmRms( "HI", "A", "HI",            CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456 ),
                    new     CMeasItem6001HarmCon( "HDI", "%", "HI",           CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456 ),
                    new     CMeasItem6001HarmPha( "HθI", "°", "HI",           CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456 ),

                    new     CMeasItem6001HarmRms( "HP", "W", "HP",              CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM ),
                    new     CMeasItem6001HarmCon( "HDP", "%", "HP",             CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM ),
                    new     CMeasItem6001HarmPha( "HθP", "°", "HP",             CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM ),
                },

            };

            m_MeasHarmItems = new CHarmItem[3]
            {
                new CHarmItem( EvnoVia.Properties.Resources.STR_HARM_U, "HU",
                    new CHarmItem.MEAS_ITEM_INDEX[ 3 ]
                    {   
                        new CHarmItem.MEAS_ITEM_INDEX( 12, 0 ), 
                        new CHarmItem.MEAS_ITEM_INDEX( 12, 1 ), 
                        new CHarmItem.MEAS_ITEM_INDEX( 12, 2 ), 
                    },
                    new CHarmItem.MEAS_ITEM_INDEX[ 3 ]
                    {
                        new CHarmItem.MEAS_ITEM_INDEX( 5, 0 ),
                        new CHarmItem.MEAS_ITEM_INDEX( 0, 7 ),
                        new CHarmItem.MEAS_ITEM_INDEX( 2, 7 ),
                    }
                ),
                new CHarmItem( EvnoVia.Properties.Resources.STR_HARM_I, "HI",
                    new CHarmItem.MEAS_ITEM_INDEX[ 3 ]
                    {   
                        new CHarmItem.MEAS_ITEM_INDEX( 12, 3 ), 
                        new CHarmItem.MEAS_ITEM_INDEX( 12, 4 ), 
                        new CHarmItem.MEAS_ITEM_INDEX( 12, 5 ), 
                    },
                    new CHarmItem.MEAS_ITEM_INDEX[ 3 ]
                    {
                        new CHarmItem.MEAS_ITEM_INDEX( 5, 0 ),
                        new CHarmItem.MEAS_ITEM_INDEX( 1, 7 ),
                        new CHarmItem.MEAS_ITEM_INDEX( 2, 7 ),
                    }
                ),
                new CHarmItem( EvnoVia.Properties.Resources.STR_HARM_P, "HP",
                    new CHarmItem.MEAS_ITEM_INDEX[ 3 ]
                    {   
                        new CHarmItem.MEAS_ITEM_INDEX( 12, 6 ), 
                        new CHarmItem.MEAS_ITEM_INDEX( 12, 7 ), 
                        new CHarmItem.MEAS_ITEM_INDEX( 12, 8 ), 
                    },
                    null
                ),
            };


            // Thirteen groups in the same order and of the same sizes as m_MeasItems, with these
            // differences. The slave groups keep the plain display names and mark the third string
            // with an "slv" suffix instead of a "Slv" prefix. Motor Spd and Pm use the units "rpm"
            // and "kw". ETIME and msec have an empty third string, and msec has the unit "msec".
            // The slave integration items pass 1 as their last integer where the master ones pass
            // 13. The harmonic items get distinct third strings such as U, UCON and UPHA, and HP
            // uses the unit "Wh". The two tables are built from separate objects, so an item
            // edited in one stays unchanged in the other.
            m_MeasCSVSaveItems_Pw6001 = new CMeasItemPw6001[][]
            {
                new CMeasItemPw6001[] /*01_MEAN*/
                {
                    new CMeasItemPw6001InstOnly("Urms", "V", "Urms",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Umn", "V", "Umn",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Uac", "V", "Uac",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Udc", "V", "Udc",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Ufnd", "V", "Ufnd",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Upk+", "V", "PUpk",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Upk-", "V", "MUpk",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Uthd", "%", "Uthd",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Urf", "%", "Urf",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Uunb", "%", "Uunb",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123_456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("θU", "°", "Udeg",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                },

                new CMeasItemPw6001[] /*02_MEAN*/
                {
                    new CMeasItemPw6001InstOnly("Irms", "A", "Irms",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Imn", "A", "Imn",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Iac", "A", "Iac",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Idc", "A", "Idc",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Ifnd", "A", "Ifnd",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Ipk+", "A", "PIpk",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Ipk-", "A", "MIpk",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Ithd", "%", "Ithd",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Irf", "%", "Irf",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Iunb", "%", "Iunb",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123_456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("θI", "°", "Ideg",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                },

                new CMeasItemPw6001[] /*03_MEAN*/
                {
                    new CMeasItemPw6001InstOnly("P", "W", "P",          CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Pfnd", "W", "Pfnd",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("S", "VA", "S",         CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Sfnd", "VA", "Sfnd",   CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Q", "var", "Q",        CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Qfnd", "var", "Qfnd",  CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("λ", "", "PF",          CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("λfnd", "", "PFfnd",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("φ", "°", "DEG",        CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.NONE),
                },

                new CMeasItemPw6001[] /*04_MEAN*/
                {
                    new CMeasItem6001Integ("IH+", "Ah", "PIH",  CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 1, 1, 13, CMeasItem.OPTION.NONE),
                    new CMeasItem6001Integ("IH-", "Ah", "MIH",  CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 1, 1, 13, CMeasItem.OPTION.NONE),
                    new CMeasItem6001Integ("IH", "Ah", "IH",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 1, 1, 13, CMeasItem.OPTION.NONE),
                    new CMeasItem6001Integ("WP+", "Wh", "PWP",  CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 1, 1, 13, CMeasItem.OPTION.NONE),
                    new CMeasItem6001Integ("WP-", "Wh", "MWP",  CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 1, 1, 13, CMeasItem.OPTION.NONE),
                    new CMeasItem6001Integ("WP", "Wh", "WP",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 1, 1, 13, CMeasItem.OPTION.NONE),
                },


                new CMeasItemPw6001[] /*05_MEAN_MOTOR*/
                {
                    new CMeasItemPw6001Motor("Tq", "Nm", "Tq",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_MOTOR12, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001Motor("Spd", "rpm", "Spd",CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_MOTOR12, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001Motor("Pm", "kw", "Pm", CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_MOTOR12, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001Motor("Slip", "%", "Slip",   CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_MOTOR12, 0, 1, 1, CMeasItem.OPTION.NONE),

                    new CMeasItemPw6001MotorCh("CH A",  "V",    "CHA", CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CHA,     0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001MotorCh("CH B",  "V",    "CHB", CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CHB,     0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001MotorCh("CH C",  "Hz",   "CHC", CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CHC,     0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001MotorCh("CH D",  "Hz",   "CHD", CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CHD,     0, 1, 1, CMeasItem.OPTION.NONE),
                },

                new CMeasItemPw6001[] /*06_MEAN_EFF*/
                {
                    new CMeasItemPw6001InstOnly("f", "Hz", "FREQ",   CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("η", "%", "Eff",     CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_ITEM1234, 0, 1, 1, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("Loss", "W", "Loss", CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_ITEM1234, 0, 1, 1, CMeasItem.OPTION.NONE),

                    new CMeasItemPw6001UDF("UDF1-4", "", "UDF1",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_ITEM1234, 0, 1, 0, CMeasItem.OPTION.NONE, 0x01),
                    new CMeasItemPw6001UDF("UDF5-8", "", "UDF5",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_ITEM1234, 0, 1, 0, CMeasItem.OPTION.NONE, 0x05),
                    new CMeasItemPw6001UDF("UDF9-12", "", "UDF9",   CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_ITEM1234, 0, 1, 0, CMeasItem.OPTION.NONE, 0x09),
                    new CMeasItemPw6001UDF("UDF13-16", "", "UDF13", CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_ITEM1234, 0, 1, 0, CMeasItem.OPTION.NONE, 0x0D),

                    new CMeasItem6001IntegTime("ETIME", "sec", "", CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_NONE, 0, 0, 0, CMeasItem.OPTION.NONE),
                    new CMeasItemPw6001InstOnly("msec", "msec", "", CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_NONE, 0, 0, 0, CMeasItem.OPTION.NONE),
                },

                new CMeasItemPw6001[] /*07_SLAVE_MEAN*/
                {
                    new CMeasItemPw6001InstOnly("Urms", "V", "Urmsslv",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("Umn", "V", "Umnslv",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("Uac", "V", "Uacslv",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("Udc", "V", "Udcslv",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("Ufnd", "V", "Ufndslv",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("Upk+", "V", "PUpkslv",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("Upk-", "V", "MUpkslv",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("Uthd", "%", "Uthdslv",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("Urf", "%", "Urfslv",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("Uunb", "%", "Uunbslv",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123_456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("θU", "°", "Udegslv",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                },

                new CMeasItemPw6001[] /*08_MEAN*/
                {
                    new CMeasItemPw6001InstOnly("Irms", "A", "Irmsslv",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("Imn", "A", "Imnslv",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("Iac", "A", "Iacslv",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("Idc", "A", "Idcslv",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("Ifnd", "A", "Ifndslv",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("Ipk+", "A", "PIpkslv",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("Ipk-", "A", "MIpkslv",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("Ithd", "%", "Ithdslv",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("Irf", "%", "Irfslv",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("Iunb", "%", "Iunbslv",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123_456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("θI", "°", "Idegslv",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                },

                new CMeasItemPw6001[] /*09_MEAN*/
                {
                    new CMeasItemPw6001InstOnly("P", "W", "Pslv",        CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("Pfnd", "W", "Pfndslv",  CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("S", "VA", "Sslv",       CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("Sfnd", "VA", "Sfndslv", CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("Q", "var", "Qslv",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("Qfnd", "var", "Qfndslv",CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("λ", "", "PFslv",        CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("λfnd", "", "PFfndslv",  CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("φ", "°", "DEGslv",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                },

                new CMeasItemPw6001[] /*10_MEAN*/
                {
                    new CMeasItem6001Integ("IH+", "Ah", "PIHslv",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 1, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItem6001Integ("IH-", "Ah", "MIHslv",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 1, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItem6001Integ("IH", "Ah", "IHslv",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 1, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItem6001Integ("WP+", "Wh", "PWPslv",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 1, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItem6001Integ("WP-", "Wh", "MWPslv",    CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 1, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItem6001Integ("WP", "Wh", "WPslv",      CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM, 1, 1, 1, CMeasItem.OPTION.SLAVE),
                },


                new CMeasItemPw6001[] /*11_MEAN_MOTOR*/
                {
                    new CMeasItemPw6001Motor("Tq", "Nm", "Tqslv",        CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_MOTOR12, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001Motor("Spd", "rpm", "Spdslv",     CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_MOTOR12, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001Motor("Pm", "kw", "Pmslv",       CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_MOTOR12, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001Motor("Slip", "%", "Slipslv",     CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_MOTOR12, 0, 1, 1, CMeasItem.OPTION.SLAVE),

                    new CMeasItemPw6001MotorCh("CH A",  "V",    "CHAslv",   CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CHA,     0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001MotorCh("CH B",  "V",    "CHBslv",   CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CHB,     0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001MotorCh("CH C",  "Hz",   "CHCslv",   CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CHC,     0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001MotorCh("CH D",  "Hz",   "CHDslv",   CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CHD,     0, 1, 1, CMeasItem.OPTION.SLAVE),
                },

                new CMeasItemPw6001[] /*12_MEAN_EFF*/
                {
                    new CMeasItemPw6001InstOnly("f", "Hz", "FREQslv",   CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("η", "%", "Effslv",     CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_ITEM1234, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                    new CMeasItemPw6001InstOnly("Loss", "W", "Lossslv", CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_ITEM1234, 0, 1, 1, CMeasItem.OPTION.SLAVE),
                },

                // 12
                new     CMeasItemPw6001[]
                {
                    new     CMeasItem6001HarmRms( "HU", "V", "U",           CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456 ),
                    new     CMeasItem6001HarmCon( "HDU", "%", "UCON",       CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456 ),
                    new     CMeasItem6001HarmPha( "HθU", "°", "UPHA",       CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456 ),

                    new     CMeasItem6001HarmRms( "HI", "A", "I",           CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456 ),
                    new     CMeasItem6001HarmCon( "HDI", "%", "ICON",       CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456 ),
                    new     CMeasItem6001HarmPha( "HθI", "°", "IPHA",       CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456 ),

                    new     CMeasItem6001HarmRms( "HP", "Wh", "P",              CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM ),
                    new     CMeasItem6001HarmCon( "HDP", "%", "PCON",             CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM ),
                    new     CMeasItem6001HarmPha( "HθP", "°", "PPHA",             CMeasItemPw6001.CH_ATTR_PW6001.CH_ATTR_CH123456_SUM ),
                },
            };

                    


            // Rows of seven integers, grouped by the first value (0 to 12), with the second value
            // counting up inside each group. A 1 in the third column marks an extra row. In groups
            // 0 to 2 and 6 to 8 it raises the fourth value by one; for example, (0, 0, 1) gives 2
            // where (0, 0, 0) gives 1. In groups 3 and 9 it adds 3 to the fifth value, and in
            // group 12 it adds 1. Groups 6 to 11 repeat groups 0 to 5 with the fourth value raised
            // by 10, except that 20 becomes 21 and group 5's last two rows have no counterpart. In
            // groups 4, 5, 10 and 11 the sixth value steps (0 to 3, or 0 and 4) while the fourth
            // and fifth values stay the same.
            m_MeasItemCsvItem_ConvList = new MEAS_ITEM_CSV_ITEM_CONV[]
            {
                new MEAS_ITEM_CSV_ITEM_CONV(  0,  0, 0,  1,  0, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  0,  0, 1,  2,  0, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  0,  1, 0,  1,  1, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  0,  1, 1,  2,  1, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  0,  2, 0,  1,  2, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  0,  3, 0,  1,  3, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  0,  4, 0,  1,  4, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  0,  5, 0,  1,  5, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  0,  6, 0,  1,  6, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  0,  7, 0,  1,  7, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  0,  8, 0,  1,  8, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  0,  9, 1,  2,  2, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  0, 10, 0,  1,  9, 0, 6 ),

                new MEAS_ITEM_CSV_ITEM_CONV(  1,  0, 0,  3,  0, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  1,  0, 1,  4,  0, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  1,  1, 0,  3,  1, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  1,  1, 1,  4,  1, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  1,  2, 0,  3,  2, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  1,  3, 0,  3,  3, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  1,  4, 0,  3,  4, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  1,  5, 0,  3,  5, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  1,  6, 0,  3,  6, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  1,  7, 0,  3,  7, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  1,  8, 0,  3,  8, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  1,  9, 1,  4,  2, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  1, 10, 0,  3,  9, 0, 6 ),

                new MEAS_ITEM_CSV_ITEM_CONV(  2,  0, 0,  5,  0, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  2,  0, 1,  6,  0, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  2,  1, 0,  5,  1, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  2,  1, 1,  6,  1, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  2,  2, 0,  5,  2, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  2,  2, 1,  6,  2, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  2,  3, 0,  5,  3, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  2,  3, 1,  6,  3, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  2,  4, 0,  5,  4, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  2,  4, 1,  6,  4, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  2,  5, 0,  5,  5, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  2,  5, 1,  6,  5, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  2,  6, 0,  5,  6, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  2,  6, 1,  6,  6, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  2,  7, 0,  5,  7, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  2,  7, 1,  6,  7, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  2,  8, 0,  5,  8, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  2,  8, 1,  6,  8, 0, 6 ),

                new MEAS_ITEM_CSV_ITEM_CONV(  3,  0, 0,  7,  0, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  3,  1, 0,  7,  1, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  3,  2, 0,  7,  2, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  3,  3, 0,  7,  3, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  3,  3, 1,  7,  6, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  3,  4, 0,  7,  4, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  3,  4, 1,  7,  7, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  3,  5, 0,  7,  5, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  3,  5, 1,  7,  8, 0, 6 ),

                new MEAS_ITEM_CSV_ITEM_CONV(  4,  0, 0,  8,  0, 0, 2 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  4,  1, 0,  8,  1, 0, 2 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  4,  2, 0,  8,  2, 0, 2 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  4,  3, 0,  8,  3, 0, 2 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  4,  4, 0,  8,  4, 0, 1 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  4,  5, 0,  8,  4, 1, 1 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  4,  6, 0,  8,  4, 2, 1 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  4,  7, 0,  8,  4, 3, 1 ),

                new MEAS_ITEM_CSV_ITEM_CONV(  5,  0, 0,  0,  7, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  5,  1, 0,  9,  0, 0, 4 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  5,  2, 0,  9,  1, 0, 4 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  5,  3, 0, 20,  0, 0, 4 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  5,  4, 0, 20,  0, 4, 4 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  5,  5, 0, 20,  1, 0, 4 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  5,  6, 0, 20,  1, 4, 4 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  5,  7, 0,  7,  9, 0, 1 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  5,  8, 0,  7,  9, 1, 1 ),

                new MEAS_ITEM_CSV_ITEM_CONV(  6,  0, 0, 11,  0, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  6,  0, 1, 12,  0, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  6,  1, 0, 11,  1, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  6,  1, 1, 12,  1, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  6,  2, 0, 11,  2, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  6,  3, 0, 11,  3, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  6,  4, 0, 11,  4, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  6,  5, 0, 11,  5, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  6,  6, 0, 11,  6, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  6,  7, 0, 11,  7, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  6,  8, 0, 11,  8, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  6,  9, 1, 12,  2, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  6, 10, 0, 11,  9, 0, 6 ),

                new MEAS_ITEM_CSV_ITEM_CONV(  7,  0, 0, 13,  0, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  7,  0, 1, 14,  0, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  7,  1, 0, 13,  1, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  7,  1, 1, 14,  1, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  7,  2, 0, 13,  2, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  7,  3, 0, 13,  3, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  7,  4, 0, 13,  4, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  7,  5, 0, 13,  5, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  7,  6, 0, 13,  6, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  7,  7, 0, 13,  7, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  7,  8, 0, 13,  8, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  7,  9, 1, 14,  2, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  7, 10, 0, 13,  9, 0, 6 ),

                new MEAS_ITEM_CSV_ITEM_CONV(  8,  0, 0, 15,  0, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  8,  0, 1, 16,  0, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  8,  1, 0, 15,  1, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  8,  1, 1, 16,  1, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  8,  2, 0, 15,  2, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  8,  2, 1, 16,  2, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  8,  3, 0, 15,  3, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  8,  3, 1, 16,  3, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  8,  4, 0, 15,  4, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  8,  4, 1, 16,  4, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  8,  5, 0, 15,  5, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  8,  5, 1, 16,  5, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  8,  6, 0, 15,  6, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  8,  6, 1, 16,  6, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  8,  7, 0, 15,  7, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  8,  7, 1, 16,  7, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  8,  8, 0, 15,  8, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  8,  8, 1, 16,  8, 0, 6 ),

                new MEAS_ITEM_CSV_ITEM_CONV(  9,  0, 0, 17,  0, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  9,  1, 0, 17,  1, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  9,  2, 0, 17,  2, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  9,  3, 0, 17,  3, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  9,  3, 1, 17,  6, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  9,  4, 0, 17,  4, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  9,  4, 1, 17,  7, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  9,  5, 0, 17,  5, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV(  9,  5, 1, 17,  8, 0, 6 ),

                new MEAS_ITEM_CSV_ITEM_CONV( 10,  0, 0, 18,  0, 0, 2 ),
                new MEAS_ITEM_CSV_ITEM_CONV( 10,  1, 0, 18,  1, 0, 2 ),
                new MEAS_ITEM_CSV_ITEM_CONV( 10,  2, 0, 18,  2, 0, 2 ),
                new MEAS_ITEM_CSV_ITEM_CONV( 10,  3, 0, 18,  3, 0, 2 ),
                new MEAS_ITEM_CSV_ITEM_CONV( 10,  4, 0, 18,  4, 0, 1 ),
                new MEAS_ITEM_CSV_ITEM_CONV( 10,  5, 0, 18,  4, 1, 1 ),
                new MEAS_ITEM_CSV_ITEM_CONV( 10,  6, 0, 18,  4, 2, 1 ),
                new MEAS_ITEM_CSV_ITEM_CONV( 10,  7, 0, 18,  4, 3, 1 ),

                new MEAS_ITEM_CSV_ITEM_CONV( 11,  0, 0, 10,  7, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV( 11,  1, 0, 19,  0, 0, 4 ),
                new MEAS_ITEM_CSV_ITEM_CONV( 11,  2, 0, 19,  1, 0, 4 ),
                new MEAS_ITEM_CSV_ITEM_CONV( 11,  3, 0, 21,  0, 0, 4 ),
                new MEAS_ITEM_CSV_ITEM_CONV( 11,  4, 0, 21,  0, 4, 4 ),
                new MEAS_ITEM_CSV_ITEM_CONV( 11,  5, 0, 21,  1, 0, 4 ),
                new MEAS_ITEM_CSV_ITEM_CONV( 11,  6, 0, 21,  1, 4, 4 ),

                new MEAS_ITEM_CSV_ITEM_CONV( 12,  0, 0, 23,  0, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV( 12,  1, 0, 23,  4, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV( 12,  2, 0, 23,  8, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV( 12,  3, 0, 23,  1, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV( 12,  4, 0, 23,  5, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV( 12,  5, 0, 23,  9, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV( 12,  6, 0, 23,  2, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV( 12,  6, 1, 23,  3, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV( 12,  7, 0, 23,  6, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV( 12,  7, 1, 23,  7, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV( 12,  8, 0, 23, 10, 0, 6 ),
                new MEAS_ITEM_CSV_ITEM_CONV( 12,  8, 1, 23, 11, 0, 6 ),

            };
        }
    }
}
