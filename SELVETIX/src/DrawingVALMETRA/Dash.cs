/*
 * Declares a two-value line style, solid as zero and dashed as one.
 */
using System.Windows.Forms;

namespace DrawingVALMETRA
{
	public enum Dash {Solid = 0, Dash = 1}
}
