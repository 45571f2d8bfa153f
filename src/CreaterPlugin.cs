/*
 * Hosts the custom tool creator as a plugin. The constructor keeps the injected services, and the
 * view reads them. OnCreated stops when the context is not authorized. ProvideView builds the view
 * once, and OnClosed disposes it after the base close handling.
 */
using System;
using Alnonex.Framework.PluginBase;
using Alnonex.Framework.Api;
using ZALRIREN.Framework.ThemeManagement;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.Core;
using System.Windows.Controls;

namespace ZALRIREN.Plugins.CustomToolCreater
{
    public class CreaterPlugin : Plugin
    {
        #region Services

            /// <summary>
            /// These fields are internal rather than private so CreaterView can reach the theme
            /// manager and the context's user code through its plugin reference.
            /// </summary>
            internal readonly IContext _context;
            internal readonly IThemeManager _themeManager;
            internal readonly ILoggerContext _loggerContext;
            internal readonly IDataCenterContext _dataCenterContext;
            internal readonly ICoreContext _coreContext;
        #endregion
        public CreaterPlugin(IContext context, IThemeManager themeManager, ILoggerContext loggerContext,
            IDataCenterContext dataCenterContext,
            ICoreContext coreContext)
        {
            _context = context;
            _themeManager = themeManager;
            _loggerContext = loggerContext;
            _dataCenterContext = dataCenterContext;
            _coreContext = coreContext;
        }
        /// <summary>
        /// This hides the base Close rather than overriding it, so a call through a Plugin-typed
        /// reference goes straight to the base version.
        /// </summary>
        public new void Close()
        {
            base.Close();
        }
        protected override void OnClosed(object sender, EventArgs args)
        {
            base.OnClosed(sender, args);
            CurrentView.Dispose();
        }

        #region ProvideView
        private CreaterView CurrentView;

        protected override Control ProvideView()
        {
            // Because the view is created lazily, every later call returns the same instance, and
            // OnClosed disposes that instance.
            if (CurrentView == null)
                CurrentView = new CreaterView(this);
            return CurrentView;
        }
        #endregion
        #region OnCreated
        protected override void OnCreated(object sender, EventArgs args)
        {
            base.OnCreated(sender, args);
            if (!_context.VerifyAuthorization())
                throw new InvalidOperationException("Please login the system before any operation");
        }
        #endregion
    }
    
}
