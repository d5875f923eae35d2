/*
 * Answers, for a person id, whether related records of several kinds exist, each check returning a
 * bool. Most checks first compare the software or software group selected in ClubConfiguration
 * against the ones the check applies to, and return false without any database call when they do
 * not match. Most checks that pass hand two strings from Resources2.StringTable plus the id to
 * DatabaseHelper.HasMatchingRecord. HasHome and HasCharge instead run a formatted scalar query,
 * bracketed by ControlHelpers.OpenIfClosed and CloseIfOpened, with the flag from the first call
 * passed to the second.
 */
using System.Windows.Forms;
using System.Collections;
using System.Media;
using System.Collections.Generic;
using ValdaLor.Classes;
using ValdaLor.Classes.Constants;
using System.IO.Ports;
using App.Config;
using App.Database;
using ComboHelpers;
namespace MiviZo
{
    public partial class Person : IEntity
    {

        #region Software



        /// <summary>
        /// Only the GameClub software runs this lookup; any other selection yields false with no
        /// query.
        /// </summary>
        public static bool HasFactor(int id)
        {
            if (ClubConfiguration.SelectedSoftware == Softwares.GameClub)
                return DatabaseHelper.HasMatchingRecord(Resources2.StringTable.Lookup(1876124041 ^ 1876248557), Resources2.StringTable.Lookup(-1196863316 >> 6 ^ -18804376), id);
            else
                return false;
        }

        /// <summary>
        /// Gated on the Queue software alone, in the same way as HasFactor.
        /// </summary>
        public static bool HasQueue(int id)
        {
            if (ClubConfiguration.SelectedSoftware == Softwares.Queue)
                return DatabaseHelper.HasMatchingRecord(Resources2.StringTable.Lookup(unchecked(-716389800 + -112435898) ^ -829333182), Resources2.StringTable.Lookup(1327501961 ^ 1327736483), id);
            else
                return false;
        }

        public static bool HasHome(int id)
        {
            // Charge, Apartment and Building share this check; every other selection returns
            // false.
            if (ClubConfiguration.SelectedSoftware == Softwares.Charge || ClubConfiguration.SelectedSoftware == Softwares.Apartment || ClubConfiguration.SelectedSoftware == Softwares.Building)
            {
                // The flag records whether this call did the opening, so CloseIfOpened below can
                // undo only that and leave an already open state alone.
                bool isOpen = ControlHelpers.OpenIfClosed();
                // The first looked-up string is a format template, filled with the second string
                // and the id; the scalar result is cast to int and read as a count.
                int count = (int)DatabaseHelper.QueryScalar(string.Format(Resources2.StringTable.Lookup(unchecked(-(576519863)) ^ -575963229), Resources2.StringTable.Lookup(47368935 << 5 ^ 1515266928), id));
                ControlHelpers.CloseIfOpened(isOpen);
                // Any positive count, such as 1 or 7, gives true; a count of 0 gives false.
                return count > 0;
            }
            else
                return false;
        }

        /// <summary>
        /// Same steps as HasHome with different strings, under the same three software kinds.
        /// </summary>
        public static bool HasCharge(int id)
        {
            if (ClubConfiguration.SelectedSoftware == Softwares.Charge || ClubConfiguration.SelectedSoftware == Softwares.Apartment || ClubConfiguration.SelectedSoftware == Softwares.Building)
            {
                bool isOpen = ControlHelpers.OpenIfClosed();
                int count = (int)DatabaseHelper.QueryScalar(string.Format(Resources2.StringTable.Lookup(unchecked(679281331 + 1639374175) ^ -1975804168), Resources2.StringTable.Lookup(100863754 ^ 101413014), id));
                ControlHelpers.CloseIfOpened(isOpen);
                return count > 0;
            }
            else
                return false;
        }

        /// <summary>
        /// This and the two coach checks gate on the Club software group, so every software in that
        /// group runs the lookup.
        /// </summary>
        public static bool HasPersonClass(int id)
        {
            if (ClubConfiguration.SelectedSoftwareGroup == SoftwareGroups.Club)
                return DatabaseHelper.HasMatchingRecord(Resources2.StringTable.Lookup(27563423 ^ 27432257), Resources2.StringTable.Lookup(-1545971126 ^ -1545998752), id);
            else
                return false;
        }

        public static bool HasCoachPersonClass(int id)
        {
            if (ClubConfiguration.SelectedSoftwareGroup == SoftwareGroups.Club)
                return DatabaseHelper.HasMatchingRecord(Resources2.StringTable.Lookup(~1022621565 ^ -1022381504), Resources2.StringTable.Lookup(-11866580 ^ -11669446), id);
            else
                return false;
        }

        public static bool HasCoachClass(int id)
        {
            if (ClubConfiguration.SelectedSoftwareGroup == SoftwareGroups.Club)
                return DatabaseHelper.HasMatchingRecord(Resources2.StringTable.Lookup(746483386 ^ 746443794), Resources2.StringTable.Lookup(-849624218 << 6 ^ 1459079062), id);
            else
                return false;
        }

        /// <summary>
        /// Reminder, section and schedule checks have no gate and query under every software
        /// selection.
        /// </summary>
        public static bool HasReminder(int id)
        {
            return DatabaseHelper.HasMatchingRecord(Resources2.StringTable.Lookup(~-573373620 ^ 573522087), Resources2.StringTable.Lookup(~1658311210 ^ -1658086913), id);
        }

        public static bool HasSection(int id)
        {
            return DatabaseHelper.HasMatchingRecord(Resources2.StringTable.Lookup(1147614120 ^ 1148144656), Resources2.StringTable.Lookup(1250356520 ^ 1250253058), id);
        }

        public static bool HasSchedule(int id)
        {
            return DatabaseHelper.HasMatchingRecord(Resources2.StringTable.Lookup(~-573373620 ^ 572818277), Resources2.StringTable.Lookup(unchecked(1027838609 - -1261341635) ^ -2005816706), id);
        }

        #endregion
    }

}
