/*
 * Holds a long and short name pair, read-only after construction.
 */
namespace N_Hd
{
    public class Class_read
    {
        /// <summary>
        /// 用于文件读取来的所有文件和文件夹
        /// </summary>
        string myLongName;
        /// <summary>
        /// Stores both names as given; nulls are kept unchanged.
        /// </summary>
        public Class_read(string LongName,string ShortName)
        {
            myLongName = LongName;
            myShortName = ShortName;
        }


        string myShortName;
        public string ShortName
        {
            get
            {
                return myShortName;
            }

        }

        public string LongName
        {
            get
            {
                return myLongName;
            }
        }

    }
}
