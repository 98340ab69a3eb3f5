/*
 * Decodes one raw frame into a timestamp, one PenData per pen and trailing event bytes, and orders
 * SetData objects by DT. A frame is a 7-byte date header, then a 7-byte block per pen, then event
 * bytes.
 */
namespace DB_TM51xx
{
    public class SetDataComparer : System.Collections.IComparer
    {
        int System.Collections.IComparer.Compare(object x, object y)
        {
            // Both arguments must be DB.SetData; any other type gives null and throws.
            return (x as DB.SetData).DT.CompareTo((y as DB.SetData).DT);
        }
    }

    public class FrameData
    {
        public DBTree.Device_Variables ParentDevice;
        public System.DateTime Date_Time = System.DateTime.MinValue;
        public DB.PenData[] PenDataMass;
        public byte[] DataEvntMass;

        public unsafe FrameData(byte[] Data, DBTree.Device_Variables Device)
        {
            ParentDevice = Device;
            // Header bytes: day, month, years after 2000, hour, minute, second, hundredths (99
            // becomes 990 ms).
            Date_Time = new System.DateTime(2000 + Data[2], Data[1], Data[0], Data[3], Data[4], Data[5], Data[6] * 10);
            PenDataMass = new DB.PenData[Device.Pen.Count];

            float Val = 0.0F;
            byte DP, E1, E2;

            for (int i = 0; i < Device.Pen.Count; i++)
            {
                // Copies the four value bytes into Val in machine byte order.
                byte* pointer = (byte*)(&Val);
                for (int j = 0; j < 4; j++)
                {
                    *pointer = Data[i * 7 + 0 + 7 + j];
                    pointer++;
                }

                DP = Data[i * 7 + 4 + 7];
                E1 = Data[i * 7 + 5 + 7];
                E2 = Data[i * 7 + 6 + 7];

                PenDataMass[i] = new DB.PenData(this.Date_Time, Val, DP);
            };

            // Leftover bytes are events: a 30-byte frame with 2 pens gives 9, from index 21.
            DataEvntMass = new byte[Data.Length - 7 - Device.Pen.Count * 7];
            for (int i = 0; i < DataEvntMass.Length; i++)
            {
                DataEvntMass[i] = Data[7 + Device.Pen.Count * 7 + i];
            };
        }
    }
}
