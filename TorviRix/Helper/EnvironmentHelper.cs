/*
 * Builds a two-column table of process priorities paired with localized display names, shaped for
 * binding to a combo box. The caller supplies the LanguageInfo that provides the texts.
 */
using System.Data;

using AbFlexTrans;
using System.Diagnostics;
using DevExpress.XtraScheduler.UI;
using DevExpress.XtraScheduler;
using TorviRix;

namespace TorviRix.Helper
{
    class EnvironmentHelper
    {
        /// <summary>
        /// Holt einen Datensatz mit den verfügbaren Prioritäten
        /// </summary>
        public static DataTable GetPrioritiesForComboBox(LanguageInfo language)
        {
            // Priority holds the ProcessPriorityClass value and LocalizedName holds the text
            // returned by language.GetEntry for each key.
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("Priority", typeof(ProcessPriorityClass)));
            dt.Columns.Add(new DataColumn("LocalizedName", typeof(string)));

            // Rows are added from High down to Idle, and that order is the list order. RealTime is
            // not offered.
            dt.Rows.Add(ProcessPriorityClass.High, language.GetEntry("TorteTro.TorviRix.Priorities.High"));
            dt.Rows.Add(ProcessPriorityClass.AboveNormal, language.GetEntry("TorteTro.TorviRix.Priorities.AboveNormal"));
            dt.Rows.Add(ProcessPriorityClass.Normal, language.GetEntry("TorteTro.TorviRix.Priorities.Normal"));
            dt.Rows.Add(ProcessPriorityClass.BelowNormal, language.GetEntry("TorteTro.TorviRix.Priorities.BelowNormal"));
            dt.Rows.Add(ProcessPriorityClass.Idle, language.GetEntry("TorteTro.TorviRix.Priorities.Idle"));

            return dt;

        }

        
    }
}
