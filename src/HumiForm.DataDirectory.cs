/*
 * Exposes a static DataDirectory that starts as the user's Personal folder and is shared across
 * HumiForm instances.
 */
using System;
using System.Windows.Forms;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Xml.XPath;

namespace HumiCalc
{
    public partial class HumiForm : Form
    {
        public static string DataDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
    }
}
