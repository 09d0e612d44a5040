/*
 * Carries one bulk change (a name, an ID, a player ID and a float array) into
 * ChangeTableValueBulk; myValues stays null until a caller sets it.
 */
using UnityEngine;

namespace TaiPE_Lib_SA_v2
{
    public class clsValueInfo
    {
        public clsValueInfo()
        {

        }

        public string myName { get; set; }

        public int myID { get; set; }    

        public int myPlayerID { get; set; }

        public float[] myValues { get; set; }

    }
}
