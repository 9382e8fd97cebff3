/*
 * Holds one record as four public auto-properties, three strings and a DateTime, with no logic or
 * checks of its own.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace GirisKontrol
{
    class MyClass
    {
        #region Public Properties

        public string id
        {
            set;
            get;
        }
        public string user_id
        {
            set;
            get;
        }
        public string kapi_id
        {
            set;
            get;
        }
        public DateTime date
        {
            set;
            get;
        }
        #endregion
    }
}
