/*
 * Asks for a tool name and validates it. For an already named layout it performs the rename itself
 * before closing with true; for an unnamed one it just closes with true, and the caller saves. The
 * checks run in order: not blank, at most 100 characters, no forbidden characters, not taken in
 * the data provider, and neither the fixed default name nor the current name.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Components;
using System.Text.RegularExpressions;
using System.Windows;

namespace ZALRIREN.Plugins.CustomToolCreater
{
    /// <summary>
    /// Interaction logic for SaveLayoutDialog.xaml
    /// </summary>
    public partial class SaveLayoutDialog : ZalrirenWindow
    {
        private LayoutInfo _layoutInfo;
        /// <summary>
        /// 需要保存的布局信息名称
        /// </summary>
        public string Name { get { return txtToolName.Text; } }
        /// <summary>
        /// The Name property hides the inherited element Name, so read through this type it returns
        /// the text box content. The constructor preloads the current name and selects it, so
        /// typing replaces it.
        /// </summary>
        public SaveLayoutDialog(LayoutInfo layoutInfo)
        {
            InitializeComponent();
            this.txtToolName.Focus();
            this.Owner = Application.Current.MainWindow;
            txtToolName.Text = layoutInfo.Name;
            this.txtToolName.SelectAll();
            _layoutInfo = layoutInfo;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (!CheckComponentName())
                return;

            if (!string.IsNullOrEmpty(_layoutInfo.Name))
            {
                // When the data provider's rename fails, the dialog stays open for another try.
                if (ComponentsDataProvider.UpdateComponentName(_layoutInfo, txtToolName.Text))
                    this.DialogResult = true;
                else
                    ZalrirenMessageBox.Show("重命名失败");
            }
            else
                this.DialogResult = true;
        }

        private bool CheckComponentName()
        {
            if (string.IsNullOrWhiteSpace(txtToolName.Text))
            {
                ZalrirenMessageBox.Show("工具名称不能为空！", "提示");
                return false;
            }
            if (txtToolName.Text.Length > 100)
            {
                ZalrirenMessageBox.Show("工具名称超出长度限制！", "提示");
                return false;
            }
            // The pattern needs one or more characters and rejects any backslash, apostrophe,
            // slash, colon, asterisk, question mark, double quote, angle bracket, pipe or comma;
            // for example "a:b" fails at the colon.
            Regex regex = new Regex(@"^[^\\\'\/\:\*\?\""\<\>\|\,]+$");
            if (!regex.Match(txtToolName.Text).Success)
            {
                ZalrirenMessageBox.Show("请勿在文件名中包含\\ / : * ？ \" < > |等字符！", "提示");
                return false;
            }
            if (!ComponentsDataProvider.CheckComponentName(new LayoutInfo { Name = txtToolName.Text }))
            {
                ZalrirenMessageBox.Show("工具名称重复", "提示");
                return false;
            }
            // Because the current name is rejected here, a named tool's Rename must actually
            // change the name.
            if (txtToolName.Text == "新建工具" || txtToolName.Text == _layoutInfo.Name)
            {
                ZalrirenMessageBox.Show("工具名称重复", "提示");
                return false;
            }
            return true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
