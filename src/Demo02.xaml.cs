using ZALRIREN.Framework.Components;
using Alnonex.AvalonDock.Layout;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Plugins.CustomToolCreater
{
    /// <summary>
    /// Demo02.xaml 的交互逻辑
    /// </summary>
    public partial class Demo02 : CustomComponentBase
    {
        public Demo02(LayoutAnchorable layout,string msgToken)
            :base(layout,msgToken)
        {
            InitializeComponent();
            // Registers a handler for string messages; each one received becomes the button's
            // text.
            Register<string>(c => {
                btn.Content = c;
            });
        }
    }
}
