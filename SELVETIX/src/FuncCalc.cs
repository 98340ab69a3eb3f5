/*
 * Evaluates a text formula over named numeric and string parameters, returning a double and an
 * error flag, with a coded message in LastError and LastErrorCode. Callers set Function and
 * register parameters, and each such change marks the formula as new. The first GetFuncResult call
 * after a change evaluates by rewriting the string step by step: functions and constants first,
 * then parentheses, then binary operators, each replaced by a bracketed number. That pass also
 * checks every token. Only if it succeeds is an OperClass tree built, and later calls walk that
 * tree, reading live parameter values without parsing again.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Windows.Forms;
using SELVETIX.Variables;

namespace SELVETIX
{
    /// <summary>
    /// The public members take lock(this), so formula edits, parameter edits and evaluations from
    /// different threads run one at a time on the same instance.
    /// </summary>
    public class FuncCalc
    {
        /// <summary>
        /// Expression tree for the current formula. GetFuncResult builds it only after a string
        /// evaluation has succeeded, and reuses it until FuncIsNew is set again.
        /// </summary>
        private OperClass FastCalc;
        /// <summary>
        /// Starts true so the first GetFuncResult parses the formula. Every change to the formula
        /// or to the parameter lists that sets it forces a fresh string evaluation and a new tree.
        /// </summary>
        private bool FuncIsNew = true;

        /// <summary>
        /// Codes set in this class are 100 to 108 for parse and evaluation failures, 254 for a
        /// deleted variable, 255 for a parameter with no variable, and otherwise the variable's own
        /// State value.
        /// </summary>
        public byte LastErrorCode;
        /// <summary>
        /// The getter returns the formula in its normalized form, because the setter stores only
        /// what NoSpace leaves.
        /// </summary>
        public string Function
        {
            get
            {
                return cFunction;
            }
            set
            {
                // Normalizing before the comparison means "D1 + D2" and "D1+D2" count as the same
                // formula, so setting either one over the other keeps the existing tree.
                NoSpace(ref value);
                if (value != cFunction)
                {
                    // The stored text and the new-formula flag change together under the lock, so
                    // GetFuncResult never sees a new formula with a stale tree.
                    lock (this)
                    {
                        cFunction = value;
                        FuncIsNew = true;
                    }
                }
            }//set
        }
        //--------------------------------------------------------------
        public void ClrUsedParamsFlag()
        {
            lock (this)
            {
                for (int i = 0; i < IOParams.Count; i++)
                    ((TParam)IOParams[i]).UsedByFunc = false;
            }
        }
        //--------------------------------------------------------------
        public void AddParam(string name, NamesClass val)
        {
            lock (this)
            {
                IOParams.Add(new TParam(name, val)); FuncIsNew = true;
            }
        }
        //--------------------------------------------------------------
        public void DelParam(int index)
        {
            lock (this)
            {
                // An index at or past the end is ignored without reporting an error.
                if (index >= IOParams.Count) return;

                ((TParam)IOParams[index]).Var = null;
                // Var was set to null first, so an existing tree node that still holds this TParam
                // reports Error 255 instead of reading the detached variable.
                IOParams.RemoveAt(index);
                IOParams.TrimToSize();

                for (int i = 1; i <= IOParams.Count; i++) ((TParam)IOParams[i - 1]).name = "D" + i.ToString();
                FuncIsNew = true;
            }
        }
        //--------------------------------------------------------------
        public void AddParam(string name, string val)
        {
            lock (this)
            {
                IOStringParams.Add(new TSParam(name, val)); FuncIsNew = true;
            }
        }
        //--------------------------------------------------------------
        public void ClrParam()
        {
            lock (this)
            {
                IOParams.Clear();
                IOParams.TrimToSize();
                FuncIsNew = true;
            }
        }
        //--------------------------------------------------------------
        public void ClrStringParam()
        {
            lock (this)
            {
                IOStringParams.Clear();
            }
        }
        //--------------------------------------------------------------

        public double GetFuncResult(out bool err)
        {
            double Res = 0d;
            byte er = 0;
            err = false;

            lock (this)
            {
                // An empty formula yields 0 with err false. The default formula is "0", not empty.
                if (Function.Length == 0) return 0;

                if (FuncIsNew)
                {
                    // The string pass validates every token and parameter. Its result is what this
                    // call returns.
                    CalculateFunc(Function, out Res, out err);

                    // The tree is kept only when the string pass succeeded. A failing formula
                    // stays marked new, so every call evaluates it as a string again and reports
                    // the error again.
                    if (!err)
                    {
                        FastCalc = new OperClass(this, Function);
                        FuncIsNew = false;
                    }
                }
                else if (FastCalc != null)
                {
                    // Reading Error walks the whole tree and fills LastError for a failing
                    // parameter. Codes 0 and 6 are treated as success here, as in ParamSelect.
                    er = FastCalc.Error;
                    if (er == 0 || er == 6)
                        Res = FastCalc.Value;
                    else err = true;
                }
            }
            return Res;
        }
        //---------------------------------------------    
        private void NoSpace(ref string Str)
        {

            Str = Str.Trim();
            for (int i = 0; i < Str.Length; i++)
                if (Str[i] == ' ' || Str[i] == '_') { Str = Str.Remove(i, 1); i--; }

            if (Str.Length > 0)
                for (int i = 0; i < Str.Length - 1; i++)
                    if (Str[i] == '&' && Str[i + 1] == '&') { Str = Str.Remove(i, 1); i--; }

        }
        //------------------------------------------
        private void ParamSelect(string Param, out double x, out bool err)
        {
            x = 0d;
            int j;
            int q = 0;
            bool knak = false;
            err = false;

            // An empty token yields 0 without error.
            if (Param == "") { x = 0; return; }

            // Removes the brackets that InsertdoubleToStr puts around computed values, so
            // "[6.000000000]" parses as 6.
            if (Param.Length > 1 && Param[0] == '[' && Param[Param.Length - 1] == ']')
                Param = Param.Substring(1, Param.Length - 2);

            try
            {
                x = Convert.ToDouble(Param);
            }
            catch
            {
                // A nonzero q means the token is still unresolved, and the later lookups run only
                // while it stays nonzero.
                q = 2;
                x = 0;
            }

            // A minus is taken as a sign only on a name, since "-5" already parsed as a number.
            // For example "-D1" with D1 = 3 looks up "D1" and yields -3.
            if (q != 0 && Param.Length > 1 && Param[0] == '-') { knak = true; Param = Param.Substring(1, Param.Length - 1); };



            if (q != 0 && IOParams.Count > 0)
                foreach (TParam TP in IOParams)
                    if (TP.name == Param)
                    {
                        // A parameter whose state is neither 0 nor 6 stops the evaluation. Only
                        // 254 and 255 get a message; for any other code LastError is cleared while
                        // LastErrorCode keeps that code.
                        if (TP.Error != 0 && TP.Error != 6)
                        {
                            LastError = "Ошибка параметра " + TP.name + "-" + TP.RealName + ": ";
                            LastErrorCode = TP.Error;
                            switch (LastErrorCode)
                            {
                                case 254: LastError += "параметр удалён. Скорректируйте формулу."; break;
                                case 255: LastError += "параметр недоступен"; break;
                                default: LastError = ""; break;
                            };
                            x = 0d;
                            err = true;
                            return;
                        }
                        q = 0;
                        // Marks the parameter as read, which callers can inspect after
                        // ClrUsedParamsFlag.
                        TP.UsedByFunc = true;
                        x = TP.Value;
                        if (knak) x = 0d - x;
                    }

            if (q != 0 && IOStringParams.Count > 0)
                for (j = 0; j < IOStringParams.Count; j++)
                {
                    if (((TSParam)IOStringParams[j]).name == Param)
                    {
                        q = 0;

                        // The string parameter's text is evaluated as a full formula, so it can
                        // contain operators, functions and other parameters.
                        CalculateFunc(((TSParam)IOStringParams[j]).Value, out x, out err);
                        if (err) return;
                        if (knak) x = 0d - x;
                    }

                }

            if (q != 0)
            {
                LastErrorCode = 100;
                LastError = "Неверный параметр или переменная( " + Param + " )";
                x = 0d;
                err = true;
            }
        }

        //------------------------------------------
        private void InsertdoubleToStr(ref string Func, int StartPos, int EndPos, double Num)
        {
            Func = Func.Remove(StartPos, EndPos - StartPos + 1);
            Num = Math.Round(Num, 8);
            string snum = Num.ToString("F9");
            snum = "[" + snum + "]";
            Func = Func.Insert(StartPos, snum);
        }
        //------------------------------------------
        private void OperatorDetectCalculate(string Func, out double Res, out int StartPos, out int EndPos, out bool IsIt, out bool err)
        {
            int i, j;
            string Param1 = "";
            string Param2 = "";
            double x1 = 0d;
            double res2 = 0;
            StartPos = 0; EndPos = 0; Res = 0; IsIt = false;
            err = false;

            for (j = 1; j < Func.Length - 1; j++)
                if (Func[j] == '^')
                {
                    IsIt = true;
                    StartPos = 0;
                    EndPos = 0;
                    // Left operand boundary. After a bracketed value the walk goes back to its
                    // '['. Otherwise it goes back until the previous character is an operator. If
                    // the walk reaches index 0, StartPos stays 0 and the operand starts at the
                    // beginning of the string.
                    for (i = j; StartPos != i; i--)
                    {
                        if (Func[j - 1] == ']' && Func[i] == '[') { StartPos = i; break; }
                        if (Func[j - 1] != ']')
                            if (Func[i - 1] == '+' || Func[i - 1] == '-' || Func[i - 1] == '*' || Func[i - 1] == '/'
                            || Func[i - 1] == '|' || Func[i - 1] == '&' || Func[i - 1] == '^'
                            || Func[i - 1] == '<' || Func[i - 1] == '>' || Func[i - 1] == '=')
                            { StartPos = i; break; }
                    }

                    // Right operand boundary. Before a bracketed value the walk goes forward to
                    // its ']'. Otherwise it goes forward until the next character is an operator,
                    // or stops at the last character.
                    for (i = j; EndPos != i; )
                    {
                        if (Func[j + 1] == '[' && Func[i] == ']') { EndPos = i; break; }
                        if (Func[j + 1] != '[')
                            if (Func[i + 1] == '+' || Func[i + 1] == '-' || Func[i + 1] == '*' || Func[i + 1] == '/'
                            || Func[i + 1] == '|' || Func[i + 1] == '&' || Func[i + 1] == '^'
                            || Func[i + 1] == '<' || Func[i + 1] == '>' || Func[i + 1] == '=')
                            { EndPos = i; break; }
                        i++;
                        if (i == Func.Length - 1) EndPos = i;
                    }

                    // When the operand is bracketed, the substring leaves out both brackets. For
                    // example, in "[2.000000000]^3" Param1 is "2.000000000".
                    if (Func[j - 1] == ']') Param1 = Func.Substring(StartPos + 1, j - StartPos - 2);
                    else Param1 = Func.Substring(StartPos, j - StartPos);
                    ParamSelect(Param1, out x1, out err);


                    if (err) return;

                    if (Func[j + 1] == '[') Param2 = Func.Substring(j + 2, EndPos - j - 2);
                    else Param2 = Func.Substring(j + 1, EndPos - j);

                    ParamSelect(Param2, out res2, out err);

                    if (err) return;

                    Res = Math.Pow(x1, res2);
                    return;
                }

            // Trace for "2+3*4": '*' is at j=3 and the left walk stops after '+', so StartPos=2.
            // The right walk reaches the last index, so EndPos=4. The operands "3" and "4" give 12
            // over span 2..4.
            for (j = 1; j < Func.Length - 1; j++)
                if (Func[j] == '*' || Func[j] == '/')
                {
                    IsIt = true;
                    StartPos = 0;
                    EndPos = 0;
                    for (i = j; StartPos != i; i--)
                    {
                        if (Func[j - 1] == ']' && Func[i] == '[') { StartPos = i; break; }
                        if (Func[j - 1] != ']')
                            if (Func[i - 1] == '+' || Func[i - 1] == '-' || Func[i - 1] == '*'
                            || Func[i - 1] == '|' || Func[i - 1] == '&' || Func[i - 1] == '/'
                            || Func[i - 1] == '<' || Func[i - 1] == '>' || Func[i - 1] == '=')
                            { StartPos = i; break; }
                    }

                    for (i = j; EndPos != i; )
                    {
                        if (Func[j + 1] == '[' && Func[i] == ']') { EndPos = i; break; }
                        if (Func[j + 1] != '[')
                            if (Func[i + 1] == '+' || Func[i + 1] == '-' || Func[i + 1] == '*'
                            || Func[i + 1] == '|' || Func[i + 1] == '&' || Func[i + 1] == '/'
                            || Func[i + 1] == '<' || Func[i + 1] == '>' || Func[i + 1] == '=')
                            { EndPos = i; break; }
                        i++;
                        if (i == Func.Length - 1) EndPos = i;
                    }

                    if (Func[j - 1] == ']') Param1 = Func.Substring(StartPos + 1, j - StartPos - 2);
                    else Param1 = Func.Substring(StartPos, j - StartPos);
                    ParamSelect(Param1, out x1, out err);


                    if (err) return;

                    if (Func[j + 1] == '[') Param2 = Func.Substring(j + 2, EndPos - j - 2);
                    else Param2 = Func.Substring(j + 1, EndPos - j);

                    ParamSelect(Param2, out res2, out err);

                    if (err) return;

                    // A zero divisor is reported as error 101 here. The tree path returns
                    // double.MaxValue for the same case.
                    if (res2 == 0 && Func[j] == '/')
                    {
                        LastErrorCode = 101;
                        LastError = "Ноль в делителе!!! Исключите вероятность деления на ноль";
                        err = true;
                        return;
                    };
                    switch (Func[j])
                    {
                        case '*': Res = x1 * res2; break;
                        case '/': Res = x1 / res2; break;
                    }
                    return;
                }

            // Continuing the trace, "2+[12.000000000]" has '+' at j=1. The left operand runs from
            // index 0, and the right operand is the bracketed value ending at index 15, so the
            // result is 14.
            for (j = 1; j < Func.Length - 1; j++)
                if (Func[j] == '+' || Func[j] == '-')
                    if (Func[j - 1] != '[')
                    {
                        IsIt = true;
                        StartPos = 0;
                        EndPos = 0;

                        for (i = j; StartPos != i; i--)
                        {
                            if (Func[j - 1] == ']' && Func[i] == '[') { StartPos = i; break; }
                            if (Func[j - 1] != ']')
                                if (Func[i - 1] == '+' || Func[i - 1] == '|' || Func[i - 1] == '&' || Func[i - 1] == '-'
                                || Func[i - 1] == '<' || Func[i - 1] == '>' || Func[i - 1] == '=')
                                { StartPos = i; break; }
                        }

                        for (i = j; EndPos != i; )
                        {
                            if (Func[j + 1] == '[' && Func[i] == ']') { EndPos = i; break; }
                            if (Func[j + 1] != '[')
                                if (Func[i + 1] == '+' || Func[i + 1] == '|' || Func[i + 1] == '&' || Func[i + 1] == '-'
                                || Func[i + 1] == '<' || Func[i + 1] == '>' || Func[i + 1] == '=')
                                { EndPos = i; break; }
                            i++;
                            if (i == Func.Length - 1) EndPos = i;
                        }

                        if (Func[j - 1] == ']') Param1 = Func.Substring(StartPos + 1, j - StartPos - 2);
                        else Param1 = Func.Substring(StartPos, j - StartPos);
                        ParamSelect(Param1, out x1, out err);

                        if (err) return;

                        if (Func[j + 1] == '[') Param2 = Func.Substring(j + 2, EndPos - j - 2);
                        else Param2 = Func.Substring(j + 1, EndPos - j);

                        ParamSelect(Param2, out res2, out err);
                        if (err) return;
                        switch (Func[j])
                        {
                            case '+': Res = x1 + res2; break;
                            case '-': Res = x1 - res2; break;
                        }
                        return;
                    }

            // In this last group only '|' and '&' end an operand. The comparison results are 1 or
            // 0, and '|' and '&' treat any value above 0 as true.
            for (j = 1; j < Func.Length - 1; j++)
                if (Func[j] == '|' || Func[j] == '&' || Func[j] == '<' || Func[j] == '>' || Func[j] == '=')
                {
                    IsIt = true;
                    StartPos = 0;
                    EndPos = 0;

                    for (i = j; StartPos != i; i--)
                    {
                        if (Func[j - 1] == ']' && Func[i] == '[') { StartPos = i; break; }
                        if (Func[j - 1] != ']')
                            if (Func[i - 1] == '|' || Func[i - 1] == '&')
                            { StartPos = i; break; }
                    }

                    for (i = j; EndPos != i; )
                    {
                        if (Func[j + 1] == '[' && Func[i] == ']') { EndPos = i; break; }
                        if (Func[j + 1] != '[')
                            if (Func[i + 1] == '|' || Func[i + 1] == '&')
                            { EndPos = i; break; }
                        i++;
                        if (i == Func.Length - 1) EndPos = i;
                    }

                    if (Func[j - 1] == ']') Param1 = Func.Substring(StartPos + 1, j - StartPos - 2);
                    else Param1 = Func.Substring(StartPos, j - StartPos);
                    ParamSelect(Param1, out x1, out err);

                    if (err) return;

                    if (Func[j + 1] == '[') Param2 = Func.Substring(j + 2, EndPos - j - 2);
                    else Param2 = Func.Substring(j + 1, EndPos - j);

                    ParamSelect(Param2, out res2, out err);
                    if (err) return;

                    switch (Func[j])
                    {
                        case '|': if (x1 > 0 || res2 > 0) Res = 1; else Res = 0; return;
                        case '&': if (x1 > 0 && res2 > 0) Res = 1; else Res = 0; return;
                        case '<': if (x1 < res2) Res = 1; else Res = 0; return;
                        case '>': if (x1 > res2) Res = 1; else Res = 0; return;
                        case '=': if (x1 == res2) Res = 1; else Res = 0; return;
                    }
                    return;
                }
        }

        //------------------------------------
        private void SkobkiDetectCalculate(string Func, out double Res, out int StartPos, out int EndPos, out bool IsIt, out bool err)
        {
            StartPos = 0; EndPos = 0; Res = 0; IsIt = false;
            err = false;
            int j, i;
            for (j = 0; j < Func.Length - 1; j++)
                if (Func[j] == '(')
                {
                    IsIt = true;
                    StartPos = j;
                    int skobka = 1;
                    i = j;
                    while (Func[i] != ')' || skobka != 0)
                    {
                        i++;
                        if (Func[i] == '(') skobka++;
                        if (Func[i] == ')') skobka--;
                        // Running out of characters with depth still open sets a message and err,
                        // but leaves LastErrorCode as it was.
                        if (i >= Func.Length - 1 && skobka != 0) { LastError = "Нет закрывающей скобки"; err = true; return; }
                    }

                    EndPos = i;
                    // "()" with nothing inside is error 102.
                    if (EndPos - StartPos - 1 == 0) { err = true; LastErrorCode = 102; LastError = "Скобки пусты. Позиция " + StartPos.ToString(); return; };
                    CalculateFunc(Func.Substring(StartPos + 1, EndPos - StartPos - 1), out Res, out err);

                    return;
                }
        }

        //---------------------------------------------
        private void FuncDetect(string Func, out int StartPos, out string res, out bool IsIt)
        {
            string s = "";

            IsIt = false;
            res = "";
            StartPos = 0;
            int strLen = Func.Length;
            for (int j = 0; j < strLen; j++)
            {
                // Exits on the iteration after a match that had no '(', before StartPos moves on.
                if (IsIt) return;


                StartPos = j;
                s = Func.Substring(StartPos, 1);
                // Any lowercase 'e' or '!' character is detected on its own, unless a longer name
                // at the same position is followed by '('.
                if (s == "e") { res = "e"; IsIt = true; }
                if (s == "!") { res = "!"; IsIt = true; }

                if (IsIt && strLen - StartPos > 1 && Func[StartPos + 1] == '(') return;

                if (strLen - StartPos > 1)
                {
                    s = Func.Substring(StartPos, 2);

                    if (s == "tg") { res = "tg"; IsIt = true; }

                    if (s == "lg") { res = "lg"; IsIt = true; }
                    if (s == "ln") { res = "ln"; IsIt = true; }
                    if (s == "pi") { res = "pi"; IsIt = true; }

                    if (IsIt && strLen - StartPos > 2 && Func[StartPos + 2] == '(') return;
                }


                if (strLen - StartPos > 2)
                {
                    s = Func.Substring(StartPos, 3);

                    if (s == "cos") { res = "cos"; IsIt = true; }
                    if (s == "tgh") { res = "tgh"; IsIt = true; }
                    if (s == "exp") { res = "exp"; IsIt = true; }
                    if (s == "sqr") { res = "sqr"; IsIt = true; }
                    if (s == "sin") { res = "sin"; IsIt = true; }
                    if (s == "ctg") { res = "ctg"; IsIt = true; }
                    if (s == "mod") { res = "mod"; IsIt = true; }
                    if (s == "abs") { res = "abs"; IsIt = true; }
                    if (s == "log") { res = "log"; IsIt = true; }

                    if (IsIt && strLen - StartPos > 3 && Func[StartPos + 3] == '(') return;
                }

                if (strLen - StartPos > 3)
                {
                    s = Func.Substring(StartPos, 4);
                    if (s == "cosh") { res = "cosh"; IsIt = true; }
                    if (s == "sinh") { res = "sinh"; IsIt = true; }
                    if (s == "sqrt") { res = "sqrt"; IsIt = true; }

                    if (IsIt && strLen - StartPos > 4 && Func[StartPos + 4] == '(') return;
                }

                if (strLen - StartPos > 4)
                {
                    s = Func.Substring(StartPos, 5);
                    if (s == "round") { res = "round"; IsIt = true; }
                    if (s == "arctg") { res = "arctg"; IsIt = true; }

                    if (IsIt && strLen - StartPos > 5 && Func[StartPos + 5] == '(') return;
                }

                if (strLen - StartPos > 5)
                {
                    s = Func.Substring(StartPos, 6);
                    if (s == "arcsin") { res = "arcsin"; IsIt = true; }
                    if (s == "arccos") { res = "arccos"; IsIt = true; }
                    if (s == "arctgh") { res = "arctgh"; IsIt = true; }
                    if (s == "arcctg") { res = "arcctg"; IsIt = true; }
                    if (s == "random") { res = "random"; IsIt = true; }

                    if (IsIt && strLen - StartPos > 6 && Func[StartPos + 6] == '(') return;
                }

                if (strLen - StartPos > 6)
                {
                    s = Func.Substring(StartPos, 7);
                    if (s == "arcsinh") { res = "arcsinh"; IsIt = true; }
                    if (s == "arccosh") { res = "arccosh"; IsIt = true; }

                    if (IsIt && strLen - StartPos > 7 && Func[StartPos + 7] == '(') return;
                }

            }
        }
        //---------------------------------------------
        private void StandartFuncResult(string Func, int StartPos, string Mask, out double Res, out int EndPos, out bool err)
        {
            err = false;
            int i = StartPos;
            Res = 0d;
            int size = Mask.Length;
            EndPos = StartPos + size - 1;

            // Constants take no argument, so their span is just the name's characters.
            if (Mask == "pi") { Res = Math.PI; err = false; return; }
            if (Mask == "e") { Res = Math.E; err = false; return; }


            EndPos = 0;
            // A name too close to the end of the string to hold "(x)" is error 103.
            if (i + size >= Func.Length - 1) { LastErrorCode = 103; LastError = "Функция " + Mask + " не имеет параметров в скобках"; err = true; return; };


            // A name not followed by '(' skips this block and ends as error 108.
            if (Func[i + size] == '(')
            {
                int skobka = 1;
                int i1 = i + size;
                while (Func[i1] != ')' || skobka != 0)
                {
                    i1++;
                    if (Func[i1] == '(') skobka++;
                    if (Func[i1] == ')') skobka--;
                    if (i1 >= Func.Length - 1 && skobka != 0) { LastErrorCode = 104; LastError = "Нет закрывающей скобки"; err = true; return; }
                }

                double x = 0d;
                // Empty parentheses after a function name are error 105.
                if (i1 - (i + size + 1) == 0) { err = true; LastErrorCode = 105; LastError = "Функция " + Mask + " не имеет параметра в скобках. Позиция " + StartPos.ToString(); return; };
                CalculateFunc(Func.Substring(i + size + 1, i1 - i - size - 1), out x, out err);

                if (err) return;
                EndPos = i1;

                // err is preset to true, so a name that FuncDetect recognizes but that has no
                // branch below, such as "sqr", "mod", "log" or "random", falls through to error
                // 107.
                err = true;
                try
                {
                    {
                        if (Mask == "!")
                        {
                            // Logical not: returns 1 for an argument of 0 or less, and 0 for a
                            // positive argument.
                            if (x > 0) Res = 0d; else Res = 1d;
                            err = false;
                            return;
                        }

                        if (Mask == "lg")
                        {
                            Res = Math.Log10(x);
                            err = false;
                            return;
                        }

                        if (Mask == "ln")
                        {
                            Res = Math.Log(x);
                            err = false;
                            return;
                        }

                        if (Mask == "cos")
                        {
                            Res = Math.Cos(x);
                            err = false;
                            return;
                        }

                        if (Mask == "sin")
                        {
                            Res = Math.Sin(x);
                            err = false;
                            return;
                        }

                        if (Mask == "tg")
                        {
                            Res = Math.Tan(x);
                            err = false;
                            return;
                        }

                        if (Mask == "cosh")
                        {
                            Res = Math.Cosh(x);
                            err = false;
                            return;
                        }

                        if (Mask == "sinh")
                        {
                            Res = Math.Sinh(x);
                            err = false;
                            return;
                        }

                        if (Mask == "tgh")
                        {
                            Res = Math.Tanh(x);
                            err = false;
                            return;
                        }

                        if (Mask == "exp")
                        {
                            Res = Math.Exp(x);
                            err = false;
                        }

                        if (Mask == "abs")
                        {
                            Res = Math.Abs(x);
                            err = false;
                            return;
                        }

                        if (Mask == "sqrt")
                        {
                            // Math methods such as Sqrt, Log and Acos return NaN or infinity for
                            // out-of-range arguments instead of throwing.
                            Res = Math.Sqrt(x);
                            err = false;
                            return;
                        }

                        if (Mask == "round")
                        {
                            Res = (double)Math.Round(x);
                            err = false;
                            return;
                        }

                        if (Mask == "arctg")
                        {
                            Res = Math.Atan(x);
                            err = false;
                            return;
                        }


                        if (Mask == "arccos")
                        {
                            Res = Math.Acos(x);
                            err = false;
                            return;
                        }

                        if (Mask == "arcsin")
                        {
                            Res = Math.Asin(x);
                            err = false;
                            return;
                        }

                    }

                }
                catch (Exception eX)
                {
                    err = true;
                    LastErrorCode = 106;
                    LastError = "Ошибка вычисления функции " + Mask + ": " + eX.Message;
                    return;
                }
                if (err) { LastErrorCode = 107; LastError = "Функция " + Mask + " программой не поддерживается. Позиция " + StartPos.ToString(); return; }
                return;
            }


            LastErrorCode = 108; LastError = "Неизвестная константа. Позиция " + StartPos.ToString();
            err = true;
        }

        //--------------------------------------------------------------
        private void CalculateFunc(string Func, out double Res, out bool err)
        {
            err = false;
            int i, j;
            string Par;
            bool IsIt = false;
            try
            {
                do
                {
                    FuncDetect(Func, out i, out Par, out IsIt);
                    if (IsIt)
                    {
                        StandartFuncResult(Func, i, Par, out Res, out j, out err);
                        // Any failure inside a loop returns at once, keeping the LastError set by
                        // the step that failed.
                        if (err) return;
                        InsertdoubleToStr(ref Func, i, j, Res);
                    }
                }
                while (IsIt);

                do
                {
                    SkobkiDetectCalculate(Func, out Res, out i, out j, out IsIt, out err);
                    if (err) return;
                    if (IsIt) InsertdoubleToStr(ref Func, i, j, Res);
                }
                while (IsIt);

                do
                {
                    OperatorDetectCalculate(Func, out Res, out i, out j, out IsIt, out err);
                    if (err) return;
                    if (IsIt) InsertdoubleToStr(ref Func, i, j, Res);
                }
                while (IsIt);

                // The last remaining token is a bracketed result, a plain number, or a single
                // parameter name.
                ParamSelect(Func, out Res, out err);
            }
            catch (Exception ex)
            {
                // Exceptions from string indexing inside the helpers land here. They set a message
                // but leave LastErrorCode unchanged.
                LastError = "Неизвестная ошибка. Exception " + ex.Message;
                Res = 0;
                err = true;
                return;
            }
        }
        // -------------------------------------------------
        public ArrayList IOParams = new ArrayList();
        /// <summary>
        /// String parameters as TSParam entries, whose values are formulas in their own right.
        /// </summary>
        private ArrayList IOStringParams = new ArrayList();
        private string cFunction = "0";
        /// <summary>
        /// Text describing the last failure. Later successful evaluations do not clear it.
        /// </summary>
        public string LastError = "";

        /// <summary>
        /// Links a name used in the formula to a NamesClass variable. Values and states are read
        /// through Var on every access, so an existing tree sees current values without being
        /// rebuilt.
        /// </summary>
        public class TParam
        {
            public NamesClass Var = null;
            public int CurId = 0;
            public bool UsedByFunc = false;
            public string name = "";
            public double Value
            {
                get
                {
                    // A parameter with no variable reads as 0. Its Error is 255, so evaluation
                    // reports a failure before this value is used.
                    if (Var != null) return Var.pValue;
                    return 0d;
                }
            }

            /// <summary>
            /// Returns 255 when there is no variable and 254 when the variable is marked deleted.
            /// Otherwise it passes on the variable's State, where callers treat 0 and 6 as usable.
            /// </summary>
            public byte Error
            {
                get
                {
                    if (Var != null)
                    {
                        if (Var.Deleted) return 254;
                        return Var.State;
                    }
                    return 255;
                }
            }

            public string RealName
            {
                get
                {
                    if (Var != null) return Var.Name;
                    return "Пусто";
                }
            }
            public TParam(string name, NamesClass Var)
            {
                this.name = name;
                this.Var = Var;
            }

        }
        /// <summary>
        /// A named formula text. It is evaluated when its name appears as an operand.
        /// </summary>
        private class TSParam
        {
            public string name = "";
            public string Value = "";
            public TSParam(string name, string val)
            {
                this.name = name;
                Value = val;
            }
        }

        /// <summary>
        /// Node of the expression tree. Operator selects the kind of node: "n" holds a number in X,
        /// "d" reads Param, "s" evaluates the subtree X2 built from a string parameter, a single
        /// character combines X1 and X2, and a function name applies to X2.
        /// </summary>
        private class OperClass
        {
            private FuncCalc FC;
            private OperClass X1, X2;
            private double X;
            private TParam Param;
            private string Operator = "";

            /// <summary>
            /// Splits Func at the rightmost operator outside parentheses, from the weakest group to
            /// the strongest, and builds both sides as child nodes. Splitting at the rightmost
            /// operator makes each group left-associative: "8-3-2" splits into "8-3" and "2",
            /// giving 3.
            /// </summary>
            public OperClass(FuncCalc FC, string Func)
            {
                int skb = 0;
                this.FC = FC;

                try
                {
                    while (true)
                    {
                        // An empty side becomes the number 0, so a leading minus works as
                        // subtraction from zero: "-3" splits into "" and "3" and yields -3.
                        if (Func.Length == 0)
                        {
                            Operator = "n";
                            return;
                        }  //выводим 0, если длина строки вычисленной функции равна 0                           


                        // skb counts depth while scanning backwards, so only operators outside
                        // parentheses are split on. After a balanced scan it is back to 0 for the
                        // next loop.
                        for (int ind = Func.Length - 1; ind > -1; ind--)
                        {
                            if (Func[ind] == ')') skb++;
                            if (Func[ind] == '(') skb--;
                            if (skb == 0 && (Func[ind] == '|' || Func[ind] == '&' || Func[ind] == '<' || Func[ind] == '>' || Func[ind] == '='))
                            {
                                Operator += Func[ind];
                                X1 = new OperClass(FC, Func.Substring(0, ind));
                                X2 = new OperClass(FC, Func.Substring(ind + 1));
                                return;
                            }
                        }


                        for (int ind = Func.Length - 1; ind > -1; ind--)
                        {
                            if (Func[ind] == ')') skb++;
                            if (Func[ind] == '(') skb--;
                            if (skb == 0 && (Func[ind] == '+' || Func[ind] == '-'))
                            {
                                Operator += Func[ind];
                                X1 = new OperClass(FC, Func.Substring(0, ind));
                                X2 = new OperClass(FC, Func.Substring(ind + 1));
                                return;
                            }
                        }


                        for (int ind = Func.Length - 1; ind > -1; ind--)
                        {
                            if (Func[ind] == ')') skb++;
                            if (Func[ind] == '(') skb--;
                            if (skb == 0 && (Func[ind] == '*' || Func[ind] == '/'))
                            {
                                Operator += Func[ind];
                                X1 = new OperClass(FC, Func.Substring(0, ind));
                                X2 = new OperClass(FC, Func.Substring(ind + 1));
                                return;
                            }
                        }


                        for (int ind = Func.Length - 1; ind > -1; ind--)
                        {
                            if (Func[ind] == ')') skb++;
                            if (Func[ind] == '(') skb--;
                            if (skb == 0 && Func[ind] == '^')
                            {
                                Operator += Func[ind];
                                X1 = new OperClass(FC, Func.Substring(0, ind));
                                X2 = new OperClass(FC, Func.Substring(ind + 1));
                                return;
                            }
                        }

                        // With no operator outside parentheses, one outer pair is removed and the
                        // loop tries again. For example "(1+2)" becomes "1+2". A string such as
                        // "(1)+(2)" never reaches this point because its '+' is split first.
                        if (Func[0] == '(' && Func[Func.Length - 1] == ')')
                            Func = Func.Substring(1, Func.Length - 2);
                        else break;
                    }



                    // обрабатывает ф-ии атана, косинуса и прочие комбинации символов:
                    int StartPos;
                    string Par = "";
                    bool IsIt = false;

                    // What remains may be a function call or constant, a number, or a parameter
                    // name.
                    FC.FuncDetect(Func, out StartPos, out Par, out IsIt);

                    if (IsIt)
                    {
                        Operator = Par;
                        // The argument is the text between the '(' after the name and the last ')'
                        // in the string.
                        if (Func.Length > StartPos + Par.Length + 2 && Func[StartPos + Par.Length] == '(')
                        {
                            int lastI = Func.LastIndexOf(')');
                            if (lastI == -1) return;
                            X2 = new OperClass(FC, Func.Substring(StartPos + Par.Length + 1, lastI - StartPos - Par.Length - 1));
                        }
                    }
                    try
                    {
                        // A function or constant fails to parse as a number and keeps its name as
                        // Operator. A plain number becomes an "n" node.
                        X = Convert.ToDouble(Func);
                        Operator = "n";
                    }
                    catch
                    {
                        // Numeric parameters are searched before string parameters, and the first
                        // name that matches wins. A name found in neither list leaves Operator
                        // empty, and Value then yields 0.
                        if (FC.IOParams.Count > 0)
                            foreach (TParam TP in FC.IOParams)
                                if (TP.name == Func)
                                {
                                    Operator = "d";
                                    Param = TP;
                                    break;
                                }
                        if (Operator != "d")
                            foreach (TSParam TS in FC.IOStringParams)
                                if (TS.name == Func)
                                {
                                    Operator = "s";
                                    // The string parameter's formula is parsed once, here, and its
                                    // subtree is reused on later evaluations.
                                    X2 = new OperClass(FC, TS.Value);
                                    break;
                                }
                    }
                }
                catch { }
            }

            /// <summary>
            /// Walks the tree and returns the first failing code. Codes 0 and 6 count as success
            /// and the walk continues. Parameter leaves copy their failure into the owner's
            /// LastError and LastErrorCode in the same way ParamSelect does.
            /// </summary>
            public byte Error
            {
                get
                {
                    if (Operator == "d" && Param != null)
                    {
                        byte er = Param.Error;
                        switch (er)
                        {
                            case 0:
                            case 6:
                                break;
                            default:
                                FC.LastError = "Ошибка параметра " + Param.name + "-" + Param.RealName + ": ";
                                FC.LastErrorCode = er;
                                switch (FC.LastErrorCode)
                                {
                                    case 254: FC.LastError += "параметр удалён. Скорректируйте формулу."; break;
                                    case 255: FC.LastError += "параметр недоступен"; break;
                                    default: FC.LastError = ""; break;
                                };
                                break;
                        }
                        return er;

                    }
                    byte errX;
                    if (X1 != null)
                    {
                        errX = X1.Error;
                        switch (errX)
                        {
                            case 0:
                            case 6:
                                break;
                            // A failure in the left subtree is returned without looking at X2.
                            default: return errX;
                        }
                    }
                    if (X2 != null)
                    {
                        errX = X2.Error;
                        switch (errX)
                        {
                            case 0:
                            case 6:
                                break;
                            default: return errX;
                        }
                    }
                    return 0;
                }
            }

            /// <summary>
            /// Recomputes the whole tree on every read, fetching parameter values live through
            /// TParam.Value.
            /// </summary>
            public double Value
            {
                get
                {
                    double d;
                    if (Operator == "n") return X; //число
                    if (Operator == "d" && Param != null) return Param.Value;
                    if (Operator == "s" && X2 != null) return X2.Value;
                    // Comparison and logical operators give 1 or 0. '|' and '&' treat values above
                    // 0 as true, as on the string path.
                    if (X2 != null && X1 != null)
                    {
                        switch (Operator[0])
                        {
                            case '|': if (X1.Value > 0 || X2.Value > 0) return 1; return 0;
                            case '&': if (X1.Value > 0 && X2.Value > 0) return 1; return 0;
                            case '<': if (X1.Value < X2.Value) return 1; return 0;
                            case '>': if (X1.Value > X2.Value) return 1; return 0;
                            case '=': if (X1.Value == X2.Value) return 1; return 0;
                            case '+': return X1.Value + X2.Value;
                            case '-': return X1.Value - X2.Value;
                            case '*': return X1.Value * X2.Value;
                            case '/':
                                d = X2.Value;
                                if (d != 0) return X1.Value / d;
                                // A zero divisor yields double.MaxValue here and sets no error.
                                return double.MaxValue;

                            case '^': return Math.Pow(X1.Value, X2.Value);
                        }
                    }



                    // Nodes that are not binary reach this point: constants, functions, and
                    // unresolved names, which yield 0.
                    double res = 0; ; //остальные ф-ии

                    // "pi" and "e" nodes have no children, so they are handled before the X2
                    // check.
                    if (Operator == "pi") { res = Math.PI; return res; }
                    if (Operator == "e") { res = Math.E; return res; }

                    // A function node without an argument subtree yields 0. Names that have no
                    // branch below, such as "sqr", also yield 0.
                    if (X2 != null)
                        try
                        {
                            if (Operator == "!")
                            {
                                if (X2.Value > 0) res = 0d; else res = 1d;
                                return res;
                            }

                            if (Operator == "lg")
                            {
                                res = Math.Log10(X2.Value);
                                return res;
                            }

                            if (Operator == "ln")
                            {
                                res = Math.Log(X2.Value);
                                return res;
                            }

                            if (Operator == "cos")
                            {
                                res = Math.Cos(X2.Value);
                                return res;
                            }

                            if (Operator == "sin")
                            {
                                res = Math.Sin(X2.Value);
                                return res;
                            }

                            if (Operator == "tg")
                            {
                                res = Math.Tan(X2.Value);
                                return res;
                            }

                            if (Operator == "cosh")
                            {
                                res = Math.Cosh(X2.Value);
                                return res;
                            }

                            if (Operator == "sinh")
                            {
                                res = Math.Sinh(X2.Value);
                                return res;
                            }

                            if (Operator == "tgh")
                            {
                                res = Math.Tanh(X2.Value);
                                return res;
                            }

                            if (Operator == "exp")
                            {
                                res = Math.Exp(X2.Value);
                            }

                            if (Operator == "abs")
                            {
                                res = Math.Abs(X2.Value);
                                return res;
                            }

                            if (Operator == "sqrt")
                            {
                                res = Math.Sqrt(X2.Value);
                                return res;
                            }

                            if (Operator == "round")
                            {
                                res = (double)Math.Round(X2.Value);
                                return res;
                            }

                            if (Operator == "arctg")
                            {
                                res = Math.Atan(X2.Value);
                                return res;
                            }


                            if (Operator == "arccos")
                            {
                                res = Math.Acos(X2.Value);
                                return res;
                            }

                            if (Operator == "arcsin")
                            {
                                res = Math.Asin(X2.Value);
                                return res;
                            }
                        }
                        catch { }
                    return res;
                }
            }
        }
    }
}
