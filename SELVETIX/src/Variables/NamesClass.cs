/*
 * Holds a named value record (name, number, state byte, deleted flag and two lists) together with
 * parsers that turn text into byte, int, double or DateTime. The parsers report why parsing failed
 * through an out code instead of throwing. Set_Name changes the name only for a new, non-empty
 * value and raises Name_new, so a caller can poll that flag to learn the name changed. Every
 * parser uses one code scheme: 0 parsed, 1 empty string, 2 text rejected by Convert, 3 null.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace SELVETIX.Variables
{
    public class NamesClass
    {
        public string Name;
        [NonSerialized]
        public bool Name_new;
        public double pValue;
        public byte State;
        public bool Deleted;

        #region Чтение и конвертация параметров

        /// <summary>
        /// Assigning the same name or an empty one leaves both Name and Name_new as they were;
        /// Name_new is never cleared here, so whoever reads it has to reset it.
        /// </summary>
        public void Set_Name(string val)
        {
            if (val != this.Name && val.Length > 0)
            {
                this.Name = val;
                this.Name_new = true;
            }
        }

        // процедура преобразования параметра в строке с проверкой корректности параметра.
        public static byte sStrToByte(string val, out byte Err)
        {
            // Works exactly like the instance StrToByte but needs no object; the returned 0 also
            // results from parsing "0", so Err, not the value, tells success from failure.
            byte Result = 0;
            if (val == null) { Err = 3; return 0; }
            if (val.Length > 0)
            {
                try
                {
                    // Convert.ToByte throws both on non-numeric text like "abc" and on
                    // out-of-range text like "300"; either way the catch gives Err 2 and returns
                    // 0.
                    Result = Convert.ToByte(val);
                }
                catch
                {
                    Err = 2;
                    return 0;
                }
            }
            else
            {
                Err = 1;
                return 0;
            }
            Err = 0;
            return Result;
        }

        // процедура преобразования параметра в строке с проверкой корректности параметра.
        public byte StrToByte(string val, out byte Err)
        {
            // Same logic as the static sStrToByte, so a change to the error codes has to be made
            // in both.
            byte Result = 0;
            if (val == null) { Err = 3; return 0; }
            if (val.Length > 0)
            {
                try
                {
                    Result = Convert.ToByte(val);
                }
                catch
                {
                    Err = 2;
                    return 0;
                }
            }
            else
            {
                Err = 1;
                return 0;
            }
            Err = 0;
            return Result;
        }

        // процедура преобразования параметра в строке с проверкой корректности параметра.
        public int StrToInt(string val, out byte Err)
        {
            int Result = 0;
            if (val == null) { Err = 3; return 0; }
            if (val.Length > 0)
            {
                try
                {
                    // Text such as "12.5" or "3000000000" is rejected by the Int32 conversion and
                    // ends as Err 2 with 0 returned.
                    Result = Convert.ToInt32(val);
                }
                catch
                {
                    Err = 2;
                    return 0;
                }
            }
            else
            {
                Err = 1;
                return 0;
            }
            Err = 0;
            return Result;
        }

        // процедура преобразования параметра в строке с проверкой корректности параметра.
        public double StrToFloat(string val, out byte Err)
        {
            double Result = 0;
            if (val == null) { Err = 3; return 0; }
            if (val.Length > 0)
            {
                try
                {
                    // Parsed with the current culture, so whether "1.5" or "1,5" is accepted
                    // depends on the machine's regional settings.
                    Result = Convert.ToDouble(val);
                }
                catch
                {
                    Err = 2;
                    return 0;
                }
            }
            else
            {
                Err = 1;
                return 0;
            }
            Err = 0;
            return Result;
        }

        // процедура преобразования параметра в строке с проверкой корректности параметра.
        public DateTime StrToDateTime(string val, out byte Err)
        {
            // On every failure the result stays at 1 January of year 1, the same as
            // DateTime.MinValue, so only Err shows whether a date was read.
            DateTime Result = new DateTime(1, 1, 1);
            if (val == null) { Err = 3; return Result; }
            if (val.Length > 0)
            {
                try
                {
                    // Also culture dependent: "03/04/2020" can give March or April depending on
                    // the regional date order.
                    Result = Convert.ToDateTime(val);
                }
                catch
                {
                    Err = 2;
                    return Result;
                }
            }
            else
            {
                Err = 1;
                return Result;
            }
            Err = 0;
            return Result;
        }
        #endregion

        #region массивы
        /// <summary>
        /// Both lists are created with each object, so callers can add to them at once without a
        /// null check; they are untyped and accept any element.
        /// </summary>
        public ArrayList SerieArray = new ArrayList();
        public ArrayList TmpArray = new ArrayList();
        #endregion
    }
}
