// Stand-in for the editor's old IToolTipProviderFactory / IToolTipProvider, which the Visual Studio
// 2022 (17.x) editor SDK no longer has. It is compiled into the extension and hands the work on to
// the SDK's IToolTipService.
using System.ComponentModel.Composition;
using Microsoft.VisualStudio.Text.Editor;

namespace Microsoft.VisualStudio.Text.Adornments
{
    public interface IToolTipProviderFactory
    {
        IToolTipProvider GetToolTipProvider(ITextView textView);
    }

    /// <summary>
    /// Unlike the editor's own IToolTipProvider, this stub has no ShowToolTip overload that takes
    /// PopupStyles, so callers can pass only a span and its content.
    /// </summary>
    public interface IToolTipProvider
    {
        void ShowToolTip(ITrackingSpan span, object toolTipContent);

        void ClearToolTip();
    }

    [Export(typeof(IToolTipProviderFactory))]
    internal sealed class ToolTipProviderFactory : IToolTipProviderFactory
    {
        [Import]
        internal IToolTipService ToolTipService { get; set; }

        public IToolTipProvider GetToolTipProvider(ITextView textView)
        {
            return new ToolTipProvider(ToolTipService, textView);
        }

        private sealed class ToolTipProvider : IToolTipProvider
        {
            private readonly IToolTipService service;
            private readonly ITextView textView;
            private IToolTipPresenter presenter;

            public ToolTipProvider(IToolTipService service, ITextView textView)
            {
                this.service = service;
                this.textView = textView;
            }

            public void ShowToolTip(ITrackingSpan span, object toolTipContent)
            {
                ClearToolTip();
                presenter = service.CreatePresenter(textView, ToolTipParameters.Default);
                presenter.StartOrUpdate(span, new[] { toolTipContent });
            }

            public void ClearToolTip()
            {
                if (presenter != null)
                {
                    presenter.Dismiss();
                    presenter = null;
                }
            }
        }
    }
}
