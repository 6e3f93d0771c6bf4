/*
 * Holds one communication setting as an interface type and three info strings; Clear resets them
 * to placeholders, and IsEnable is true whenever the type is anything but "none".
 */
namespace EvnoVia
{
    // 通信設定
    public class CComSetting
    {
        public string if_type { get; set; }
        public string inf1 { get; set; }
        public string inf2 { get; set; }
        public string inf3 { get; set; }

        public CComSetting()
        {
            Clear();
        }
        public void Clear()
        {
            if_type = "none";
            inf1 = "---";
            inf2 = "---";
            inf3 = "---";
        }
        public bool IsEnable
        {
            get { return (if_type != "none"); }
        }
    }
}
