/*
 * Edits one custom tool layout inside a plugin tab. The view takes its LayoutInfo from the
 * plugin's menu item and initializes the container with that name and the user code. It then
 * switches the menu between an unnamed editable state (Save, Delete) and a named locked state
 * (Rename, Unlock); Unlock then shows Lock. Saving, locking and the closing prompt all go through
 * SaveLayout to the container. The name kept in _layoutInfo decides whether a save needs
 * SaveLayoutDialog to pick a name first.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Components;
using ZALRIREN.Framework.ThemeManagement;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Plugins.CustomToolCreater
{
    /// <summary>
    /// Interaction logic for CreaterView.xaml
    /// </summary>
    public partial class CreaterView:UserControl
    {
        /// <summary>
        /// 图层存储的文件夹
        /// </summary>
        private const string LAYOUT_DIR = "UserData";

        /// <summary>
        /// 子文件夹
        /// </summary>
        private const string FOLDER = "CustomTool";
        //是否第一次加载
        private bool _isFirstLoad = true;
        private CreaterPlugin _plugin; 
        private LayoutInfo _layoutInfo;
        /// <summary>
        /// plugin基于MenuItem的参数，LayoutInfo存储图层信息
        /// </summary>
        /// <param name="plugin"></param>
        public CreaterView(CreaterPlugin plugin)
        {
            InitializeComponent();
            _plugin = plugin;
            // A menu item that is not a LayoutInfo, or is missing, yields a fresh LayoutInfo with
            // no name, which the rest of the view treats as a new, unsaved tool.
            _layoutInfo = _plugin.Item.MenuItem as LayoutInfo;
            if(_layoutInfo == null)
            {
                _layoutInfo = new LayoutInfo();
            }
            container.RegisterThemeManagement(_plugin._themeManager);
            container.Init(_layoutInfo.Name, _plugin._context.UserCode);
            // Subscribing here lets LayoutDocument_Closing ask about unsaved changes before the
            // tab closes and cancel the close when needed.
            _plugin.Item.Closing += LayoutDocument_Closing;
        }

        internal void Dispose()
        {
            container.Dispose();
        }
           

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the control is re-added to the visual tree, and this flag
            // keeps those later loads from resetting the menu to its initial state.
            if (!_isFirstLoad)
                return;

            _isFirstLoad = false;
            //当图层的Name为空不为锁定状态
            if (string.IsNullOrEmpty(_layoutInfo.Name))
            {
                menuSaveLayout.Visibility = Visibility.Visible;
                menuDeleteLayout.Visibility = Visibility.Visible;
                menuLockLayout.Visibility = Visibility.Collapsed;
                menuRenameLayout.Visibility = Visibility.Collapsed;
                menuUnlockLayout.Visibility = Visibility.Collapsed;
            }
            else
            {
                menuSaveLayout.Visibility = Visibility.Collapsed;
                menuDeleteLayout.Visibility = Visibility.Collapsed;
                menuLockLayout.Visibility = Visibility.Collapsed;
                menuRenameLayout.Visibility = Visibility.Visible;
                menuUnlockLayout.Visibility = Visibility.Visible;
            }

        }

        private void LayoutDocument_Closed(object sender, EventArgs e)
        {
            Dispose();
        }

        private void OnUnlockLayout(object sender, RoutedEventArgs e)
        {
            // For an unlocked named tool only Lock and Rename stay available, so Save and Delete
            // remain hidden.
            menuSaveLayout.Visibility = Visibility.Collapsed;
            menuDeleteLayout.Visibility = Visibility.Collapsed;
            menuLockLayout.Visibility = Visibility.Visible;
            menuRenameLayout.Visibility = Visibility.Visible;
            menuUnlockLayout.Visibility = Visibility.Collapsed;

            container.UnLockLayout();
        }
        /// <summary>
        /// 锁定布局
        /// </summary>
        private void OnLockLayout(object sender, RoutedEventArgs e)
        {
            menuSaveLayout.Visibility = Visibility.Collapsed;
            menuDeleteLayout.Visibility = Visibility.Collapsed;
            menuLockLayout.Visibility = Visibility.Collapsed;
            menuRenameLayout.Visibility = Visibility.Visible;
            menuUnlockLayout.Visibility = Visibility.Visible;

            // A fresh LayoutInfo carrying only the current name is saved, which returns the tool
            // to the named locked state set above.
            SaveLayout(new LayoutInfo { Name = _layoutInfo.Name });
        }
        /// <summary>
        /// 重命名
        /// </summary>
        private void OnRenameLayout(object sender, RoutedEventArgs e)
        {
            SaveLayoutDialog dialog = new SaveLayoutDialog(_layoutInfo);
            dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // ShowDialog returns a nullable bool, so comparing with true treats both false and
            // null as a cancel that leaves the name unchanged.
            if(dialog.ShowDialog() == true)
            {
                // The dialog has already renamed the entry through the data provider; here the
                // name and the tab title are updated.
                _layoutInfo.Name = dialog.Name;
                _plugin.Item.Title = dialog.Name;
            }
        }

        /// <summary>
        /// 清空工作台布局
        /// </summary>
        private void OnDeleteLayout(object sender, RoutedEventArgs e)
        {
            container.ClearLayout();
        }
        /// <summary>
        /// 保存布局
        /// </summary>
        private void OnSaveLayout(object sender, RoutedEventArgs e)
        {
            SaveLayoutDialog dialog = new SaveLayoutDialog(_layoutInfo);
            dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            if (dialog.ShowDialog() == true)
            {
                // The name is stored after saving so that later Lock and close actions save under
                // it instead of asking again. Lock stays collapsed, as it was in the unnamed
                // state.
                SaveLayout(new LayoutInfo { Name = dialog.Name });
                _layoutInfo.Name = dialog.Name;

                menuSaveLayout.Visibility = Visibility.Collapsed;
                menuDeleteLayout.Visibility = Visibility.Collapsed;
                menuRenameLayout.Visibility = Visibility.Visible;
                menuUnlockLayout.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// 保存图层布局信息
        /// </summary>
        public void SaveLayout(LayoutInfo layoutInfo)
        {
            // This is the single path from this view to the container's save, and Lock, Save and
            // the closing prompt all share it.
            container.SavaLayout(layoutInfo);
        }


        private void LayoutDocument_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //当图层信息已修改
            if (container.IsModity())
            {
                // The prompt appears only when the container reports changes. Answering No falls
                // through and lets the tab close without saving.
                Results completed = ZalrirenMessageBox.Show("是否保存该工具？","保存工具",Buttons.YesNoCancel);
                if (Results.Yes == completed)
                {
                    if(string.IsNullOrEmpty(_layoutInfo.Name))
                    {
                        SaveLayoutDialog dialog = new SaveLayoutDialog(_layoutInfo);
                        dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                        if (dialog.ShowDialog() == true)
                        {
                            SaveLayout(new LayoutInfo { Name = dialog.Name });
                        }
                        else
                        {
                            // Dismissing the name dialog cancels the close, so an unnamed tool
                            // with changes is not lost.
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        // A named tool is saved under the name it was last saved or renamed under.
                        SaveLayout(_layoutInfo);
                    }
                    
                }
                else if(completed == Results.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }
    }
}
