/*
 * Copies or moves a folder tree and logs each step to an optional ListBox. The class also holds
 * shared archive paths and the Russian interface strings used by the launcher's forms. CopyDir
 * handles the files of one folder, then calls itself for each subfolder. Each call with Move
 * deletes its own source folder once its files are copied and no subfolder is left. ApplicationDIR
 * and ArhivesDIR start empty until Form1's constructor sets them, and PMT69SelectForm builds its
 * paths from ArhivesDIR.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace DVlauncher
{
    public class Constants_Enums
    {
        /// <summary>
        /// Returns true once the source has been walked, even if some files failed. It returns
        /// false only when the source is missing or an exception reaches the outer catch. Results
        /// of the recursive calls are ignored.
        /// </summary>
        public static bool CopyDir(string SourceDir, string DestDir, bool Move, bool Overwrite, ListBox LoadList)
        {
            // tf is the overwrite flag passed to CopyTo; copied turns false if any file in this
            // folder fails.
            bool tf=false, copied=true;
            try
            {
                // Plain string equality, so the same folder written two different ways is treated
                // as two folders.
                if (SourceDir == DestDir) { return true; }
                
                FileInfo destInfo;
                DirectoryInfo source=new DirectoryInfo(SourceDir);
                DirectoryInfo dest = new DirectoryInfo(DestDir);

                if (!source.Exists)
                    return false;
                if (!dest.Exists)
                    dest.Create();
                // Selecting each added line keeps the newest log entry highlighted, and Refresh
                // repaints it right away.
                if (LoadList!=null){LoadList.SelectedIndex=LoadList.Items.Add(SourceDir);
                LoadList.Refresh();}

                {
                   // Only the files directly in this folder; subfolders are handled by the
                   // recursion below.
                   FileInfo [] files=source.GetFiles();
                   if (files!=null)
                   {
                      foreach(FileInfo file in files )
                      {
                         try
                         {
                             if (Overwrite)
                             {
                                 // An existing target is replaced only when it is smaller. For
                                 // example, a 100-byte target and a 150-byte source give tf true.
                                 // A 150-byte target and a 100-byte source give tf false, so
                                 // CopyTo throws. If no target exists, tf keeps the previous
                                 // file's value, which has no effect because CopyTo creates the
                                 // file either way.
                                 if (File.Exists(DestDir + @"\" + file.Name))
                                 {
                                     destInfo = new FileInfo(DestDir + @"\" + file.Name);
                                     if (destInfo.Length < file.Length) { tf = true; }
                                     else { tf = false; }
                                 }
                             }
                             else
                             {
                                tf=false;
                             }
                             // With tf false, CopyTo throws if the target already exists, and the
                             // catch below records it.
                             file.CopyTo(DestDir + @"\" + file.Name,tf);
                             if(LoadList!=null){LoadList.SelectedIndex=LoadList.Items.Add(file.FullName);}
                         }
                         catch
                         {
                             copied=false;
                             // The log line shows the path and tf, and it always ends with the
                             // "already exists" label whatever the exception was.
                             if(LoadList!=null){LoadList.SelectedIndex=LoadList.Items.Add(file.FullName +@" - "+tf.ToString()+Constants_Enums.ArhAAlreadyExistsLabel);}
                         }
                      }
                   }
                    if (LoadList!=null){LoadList.Refresh();}
                   DirectoryInfo[] dirs=source.GetDirectories();
                   if (dirs!=null)
                   {
                      foreach(DirectoryInfo dir in dirs)
                      {
                         // A subfolder that moves fully deletes itself, which lets the
                         // GetDirectories check below find this folder empty.
                         CopyDir(dir.FullName,DestDir+@"\"+dir.Name,Move,Overwrite,LoadList);
                      }
                   }
                   // a file left uncopied, here or in a subfolder (which then stays), keeps the source
                   if (Move && copied && source.GetDirectories().Length == 0)
                       source.Delete(true);
                   return true;
                }
            }
            catch(Exception m)
            {
                // Errors such as failing to create the destination or list the source end here
                // with the message logged.
                if(LoadList!=null){LoadList.SelectedIndex=LoadList.Items.Add(m.Message);LoadList.Refresh();}
                return false;
            }
        }

        public static string ApplicationDIR = "";
        public static string ArhivesDIR = "";
        /// <summary>
        /// Subfolder under ArhivesDIR that PMT69SelectForm lists, creates and deletes archives in.
        /// </summary>
        public static string SELVETIX69DIRname = "_Архивы PMT69_";
        public static string AreUSureDelArhCaption = "Сейчас будет выполнено безвозвратное удаление архива.\n" +
                               "Вы действительно хотите удалить выбранный архив?";
        public static string ArhAWindowName="Загрузка новых данных... ";
        public static string ArhASelDevLabel="Выберите USB-flash диск c архивом ";
        public static string ArhASelRBAutoLabel="Автоматически найденные архивы";
        public static string ArhASelRBManualLabel="Найти архивы вручную";
        public static string ArhASelDirLabel="Выберите директорию, где находятся архивы";
        public static string CancelBtnText="Отмена";
        public static string LoadBtnText="Загрузить ";
        public static string ArhASelNoDataLabel="Архивные данные не обнаружены ";
        public static string ArhASelStartLabel="Идёт загрузка.... ";
        public static string ArhASelStopLabel="Загрузка новых данных завершена. ";
        public static string ArhASelErrorLabel="Ошибка загрузки новых данных ";
        public static string ArhAOkDataLabel="Новые архивы загружены ";
        /// <summary>
        /// Appended by CopyDir to every failed-file log entry.
        /// </summary>
        public static string ArhAAlreadyExistsLabel="уже существует ";
        public static string ArhSWindowName="Выбор архива ";
        public static string ArhSSelDevLabel="Выберите прибор ";
        public static string ArhSSelDev69Label="Выберите прибор или задайте новое имя";
        public static string ArhSSelArhLabel="Выберите архив ";
        public static string ArhSSelNewLabel="Имя прибора ";
        public static string ArhSSelNoDataLabel="Нет загруженных архивов ";
        public static string ArhSSelErrDIRnameLabel="Недопустимое имя прибора ";
        public static string OpenBtnText="Открыть";
        public static string CopyBtnText="Копировать";
        public static string DelBtnText="Удалить";
        public static string FindBtnText="Поиск";
        public static string CalcBtnText="Вычислить";
        public static string SaveBtnText="Сохранить";
        public static string CreateBtnText="Создать";
        public static string AlarmStr="АВАРИЯ";
        public static string AddNewStr="Добавлено";
        public static string WarningCaption="Внимание!";
        public static string ErrorCaption="Ошибка";
        public static string ContinueCaption="Продолжить";
                                  
    }
}
