// Stand-in for the client's framework assembly ZALRIREN.Framework.Components: saved tools are kept in
// memory, and components receive their messages through CommunityToolkit.Mvvm's messenger.
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Alnonex.AvalonDock.Layout;
using CommunityToolkit.Mvvm.Messaging;
using ZALRIREN.Framework.ThemeManagement;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 图层信息
    /// </summary>
    public class LayoutInfo
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// 已保存工具的名称
    /// </summary>
    public static class ComponentsDataProvider
    {
        private static readonly HashSet<string> _names = new HashSet<string>();

        /// <summary>
        /// 没有已保存的工具用这个名称时为 true
        /// </summary>
        public static bool CheckComponentName(LayoutInfo layoutInfo)
        {
            return !_names.Contains(layoutInfo.Name);
        }

        /// <summary>
        /// 把工具从 layoutInfo.Name 改名为 newName，新名称已被其他工具占用时为 false
        /// </summary>
        public static bool UpdateComponentName(LayoutInfo layoutInfo, string newName)
        {
            if (newName != layoutInfo.Name && _names.Contains(newName))
                return false;
            _names.Remove(layoutInfo.Name);
            return _names.Add(newName);
        }
    }

    /// <summary>
    /// 组件容器：锁定时不可编辑
    /// </summary>
    public class ComponentContainer : Grid
    {
        private bool _isModified;

        public void RegisterThemeManagement(IThemeManager themeManager)
        {
            // The stand-in has no themes to apply.
        }

        /// <summary>
        /// 已保存的工具打开时是锁定的
        /// </summary>
        public void Init(string name, string userCode)
        {
            IsEnabled = string.IsNullOrEmpty(name);
        }

        public void UnLockLayout()
        {
            IsEnabled = true;
        }

        public void ClearLayout()
        {
            Children.Clear();
            _isModified = true;
        }

        /// <summary>
        /// 保存：记下名称并锁定
        /// </summary>
        public void SavaLayout(LayoutInfo layoutInfo)
        {
            ComponentsDataProvider.UpdateComponentName(layoutInfo, layoutInfo.Name);
            IsEnabled = false;
            _isModified = false;
        }

        /// <summary>
        /// 上次保存后是否已修改
        /// </summary>
        public bool IsModity()
        {
            return _isModified;
        }

        public void Dispose()
        {
            Children.Clear();
        }
    }

    /// <summary>
    /// 自定义组件基类
    /// </summary>
    public class CustomComponentBase : UserControl
    {
        private readonly string _msgToken;

        public CustomComponentBase(LayoutAnchorable layout, string msgToken)
        {
            _msgToken = msgToken;
        }

        /// <summary>
        /// 接收以本组件的 msgToken 发送的消息
        /// </summary>
        protected void Register<T>(Action<T> action) where T : class
        {
            WeakReferenceMessenger.Default.Register<T, string>(this, _msgToken, (recipient, message) => action(message));
        }
    }
}
