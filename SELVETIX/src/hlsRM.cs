/*
 * Defines two event-argument types that carry a message text and an integer kind, and turn that
 * kind into a display Color when they are built, so a handler can paint the message without its
 * own lookup. The color is set only in the constructor; changing ErrorType or EVENTType afterwards
 * leaves color as it was.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DB;
using C1.C1Excel;
using SELVETIX.Variables;
using SELVETIX;

namespace SELVETIX
{
    #region Error class
    public class ErrorEventArgs : EventArgs
    {
        public string ErrorParcel;
        public int ErrorType;
        public Color color;

        public ErrorEventArgs(string ErrorParcel, int ErrorType)
        {
            this.ErrorParcel = ErrorParcel;
            this.ErrorType = ErrorType;
            // Kinds 1 to 3 get their own colors; any other value, including 0 or a negative, falls
            // to Black. For example, ErrorType 2 gives Chocolate.
            switch (ErrorType)
            {
                case 1:
                    color = System.Drawing.Color.Red;
                    break;
                case 2:
                    color = System.Drawing.Color.Chocolate;
                    break;
                case 3:
                    color = System.Drawing.Color.BlueViolet;
                    break;
                default:
                    color = System.Drawing.Color.Black;
                    break;
            }
        }
    }
    #endregion

    public class EVENTEventArgs : EventArgs
    {
        public string EVENTParcel;
        public int EVENTType;
        public Color color;

        public EVENTEventArgs(string EVENTParcel, int EVENTType)
        {
            this.EVENTParcel = EVENTParcel;
            this.EVENTType = EVENTType;
            // Kinds 1 to 8 each get a color and anything else is Black; Red here marks kind 3,
            // while in ErrorEventArgs it marks type 1.
            switch (EVENTType)
            {
                case 1:
                    color = System.Drawing.Color.Orange;
                    break;
                case 2:
                    color = System.Drawing.Color.MediumBlue;
                    break;
                case 3:
                    color = System.Drawing.Color.Red;
                    break;
                case 4:
                    color = System.Drawing.Color.Green;
                    break;
                case 5:
                    color = System.Drawing.Color.Gold;
                    break;
                case 6:
                    color = System.Drawing.Color.Brown;
                    break;
                case 7:
                    color = System.Drawing.Color.DarkViolet;
                    break;
                case 8:
                    color = System.Drawing.Color.MediumSlateBlue;
                    break;
                default:
                    color = System.Drawing.Color.Black;
                    break;
            }
        }
    }
}
