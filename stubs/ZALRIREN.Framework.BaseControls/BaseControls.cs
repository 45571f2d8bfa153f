// Stand-in for the client's framework assembly ZALRIREN.Framework.BaseControls: plain WPF controls
// and WPF's own message box, with only the members the plug-in uses.
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.BaseControls
{
    /// <summary>
    /// 客户端窗口
    /// </summary>
    public class ZalrirenWindow : Window
    {
    }

    /// <summary>
    /// 客户端按钮
    /// </summary>
    public class ZalrirenButton : Button
    {
    }

    /// <summary>
    /// 消息框的按钮，值与 MessageBoxButton 相同
    /// </summary>
    public enum Buttons
    {
        OK = 0,
        YesNoCancel = 3
    }

    /// <summary>
    /// 消息框的结果，值与 MessageBoxResult 相同
    /// </summary>
    public enum Results
    {
        OK = 1,
        Cancel = 2,
        Yes = 6,
        No = 7
    }

    /// <summary>
    /// 客户端消息框
    /// </summary>
    public static class ZalrirenMessageBox
    {
        public static Results Show(string text)
        {
            return Show(text, string.Empty);
        }

        public static Results Show(string text, string caption)
        {
            return Show(text, caption, Buttons.OK);
        }

        public static Results Show(string text, string caption, Buttons buttons)
        {
            return (Results)MessageBox.Show(text, caption, (MessageBoxButton)buttons);
        }
    }
}
