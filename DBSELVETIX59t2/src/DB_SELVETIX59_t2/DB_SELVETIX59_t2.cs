/*
 * Decodes a device packet into a timestamp, one value per pen and the trailing event bytes; a
 * comparer orders SetData items by DT.
 */
using DB;
using DBTree;
using System;
using System.Collections;

namespace DB_SELVETIX59_t2
{
    //Для сортировки пакетов по дате
    public class SetDataComparer : IComparer
    {
        int IComparer.Compare(Object x, Object y)
        {
            return ((x as SetData).DT.CompareTo((y as SetData).DT));
        }
    }//Class SetDataComparer

    //Расшифровка двоичного пакета
    public class FrameData
    {
        public Device_Variables ParentDevice = null;
        public DateTime Date_Time = DateTime.MinValue;
        public PenData[] PenDataMass;
        public byte[] DataEvntMass;
        public unsafe FrameData(byte[] Data, Device_Variables Device)
        {
            this.ParentDevice = Device;
            // Bytes 0 to 6 are day, month, year past 2000, hour, minute, second and hundredths, so
            // byte 6 = 50 gives 500 ms.
            Date_Time = new DateTime(2000 + Data[2], Data[1], Data[0],
            Data[3], Data[4], Data[5], Data[6] * 10);
            PenDataMass = new PenData[Device.Pen.Count];
            float valF = 0;
            byte ALRM, ALRMIDX, MeasurementStatus;
            for (int i = 0; i < Device.Pen.Count; i++)
            {
                // The four value bytes are copied into the float as stored, so they are read in
                // the machine's own byte order.
                byte* valF_MV = (byte*)(&valF); //Адрес числа с плавающей точкой
                for (int n = 0; n < 4; n++)
                {
                    *valF_MV = Data[i * 7 + 7 + n];
                    valF_MV++;
                }
                // Pen i uses bytes 7+7i to 13+7i; only ALRM is passed to PenData.
                ALRM = Data[i * 7 + 11];
                ALRMIDX = Data[i * 7 + 12];
                MeasurementStatus = Data[i * 7 + 13];
                PenDataMass[i] = new PenData(Date_Time, valF, ALRM);
            }

            // Event bytes start after the pen blocks, at byte 21 when there are two pens.
            DataEvntMass = new byte[Data.Length - 7 - Device.Pen.Count * 7];
            //Байты с флагами событий
            for (int i = 0; i < DataEvntMass.Length; i++)
            {
                DataEvntMass[i] = Data[7 + Device.Pen.Count * 7 + i];
            }
        }//Конструктор
    }//Class FrameData
}
