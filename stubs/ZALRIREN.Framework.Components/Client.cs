// Stand-in for the client that loads the plug-in: its API, its services and its plug-in base, with only
// the members the plug-in uses and the host-side Open. The services have no members the plug-in calls.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Alnonex.Framework.Api
{
    /// <summary>
    /// 当前用户
    /// </summary>
    public interface IContext
    {
        string UserCode { get; }

        bool VerifyAuthorization();
    }

    public interface ILoggerContext
    {
    }
}

namespace ZALRIREN.Framework.ThemeManagement
{
    public interface IThemeManager
    {
    }
}

namespace ZALRIREN.Framework.DataCenter
{
    public interface IDataCenterContext
    {
    }
}

namespace ZALRIREN.Framework.Core
{
    public interface ICoreContext
    {
    }
}

namespace Alnonex.AvalonDock.Layout
{
    /// <summary>
    /// 组件所在的停靠面板
    /// </summary>
    public class LayoutAnchorable
    {
    }
}

namespace Alnonex.Framework.PluginBase
{
    /// <summary>
    /// 插件所在的文档，带着打开它的菜单项
    /// </summary>
    public class PluginItem : Window
    {
        public object MenuItem { get; set; }
    }

    /// <summary>
    /// 插件基类
    /// </summary>
    public abstract class Plugin
    {
        public PluginItem Item { get; private set; }

        protected abstract Control ProvideView();

        protected virtual void OnCreated(object sender, EventArgs args)
        {
        }

        protected virtual void OnClosed(object sender, EventArgs args)
        {
        }

        protected void Close()
        {
            Item.Close();
        }

        /// <summary>
        /// 客户端打开插件：创建后把视图放进文档，文档关闭时通知插件
        /// </summary>
        public void Open(PluginItem item)
        {
            Item = item;
            OnCreated(item, EventArgs.Empty);
            item.Content = ProvideView();
            item.Closed += OnClosed;
            item.Show();
        }
    }
}
