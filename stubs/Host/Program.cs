// Stand-in host program for the client: signs in the user code given as the first argument, opens the
// custom tool named by the second argument (or a new one), and shows a Demo02 that is sent one message.
using System;
using System.Windows;
using Alnonex.AvalonDock.Layout;
using Alnonex.Framework.Api;
using Alnonex.Framework.PluginBase;
using CommunityToolkit.Mvvm.Messaging;
using ZALRIREN.Framework.Components;
using ZALRIREN.Framework.Core;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.ThemeManagement;
using ZALRIREN.Plugins.CustomToolCreater;

namespace Host
{
    /// <summary>
    /// 客户端的服务；没有用户代码即未登录
    /// </summary>
    public class Services : IContext, IThemeManager, ILoggerContext, IDataCenterContext, ICoreContext
    {
        public string UserCode { get; set; }

        public bool VerifyAuthorization()
        {
            return !string.IsNullOrEmpty(UserCode);
        }
    }

    public static class Program
    {
        private const string MSG_TOKEN = "Demo02";

        [STAThread]
        public static void Main(string[] args)
        {
            Application application = new Application { ShutdownMode = ShutdownMode.OnMainWindowClose };
            Services services = new Services { UserCode = args.Length > 0 ? args[0] : null };
            PluginItem item = new PluginItem { Title = "新建工具", Width = 800, Height = 600 };
            if (args.Length > 1)
            {
                item.MenuItem = new LayoutInfo { Name = args[1] };
                item.Title = args[1];
            }
            try
            {
                new CreaterPlugin(services, services, services, services, services).Open(item);
            }
            catch (InvalidOperationException ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            Window demoWindow = new Window { Title = "Demo02", Width = 300, Height = 200 };
            demoWindow.Content = new Demo02(new LayoutAnchorable(), MSG_TOKEN);
            demoWindow.Show();
            WeakReferenceMessenger.Default.Send("你好", MSG_TOKEN);
            application.Run(item);
        }
    }
}
