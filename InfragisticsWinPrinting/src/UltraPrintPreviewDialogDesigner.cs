using System.Drawing.Design;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.Printing
{
	#region UltraPrintPreviewDialogDesigner Class

    /// <summary>
    /// UI Designer to be used for the <see cref="UltraPrintPreviewDialog"/> class.
    /// </summary>
    public class UltraPrintPreviewDialogDesigner : Infragistics.Shared.UltraComponentDesigner
    {
        #region Initialize

        /// <summary>
        /// Called after the object has been associated with its managing component.
        /// </summary>
        /// <param name="component">The component this designer is associated with</param>
        public override void Initialize(IComponent component)
        {
            // The dialog overrides the StartPosition setting in its constructor 
            // so reset the start position to manual at design-time i.e designer initialization
            UltraPrintPreviewDialog printPreview = component as UltraPrintPreviewDialog;
            if (printPreview != null)
                printPreview.StartPosition = System.Windows.Forms.FormStartPosition.Manual;

            base.Initialize(component);
        }

        #endregion //Initialize
	}

	#endregion //UltraPrintPreviewDialogDesigner Class
}
