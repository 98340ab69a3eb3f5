/*
 * Declares two event handler signatures, taking ErrorEventArgs or EVENTEventArgs.
 */
using System.Windows.Forms;
using System.IO;

namespace SELVETIX
{
	public delegate void VarERROREventHandler(object sender,ErrorEventArgs e);
    public delegate void VarEVENTEventHandler(object sender,EVENTEventArgs e);
}
