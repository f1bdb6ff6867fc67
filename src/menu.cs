/*
 * Holds 32 public static integer fields, one per menu entry name, each starting at 1. Because
 * every field is static there is a single copy for the whole process, so a value changed by any
 * code is seen by all other code that reads it.
 */
namespace ZALRERIX.GPS
{
    public class menu
    {
        /// <summary>
        /// The constructor is empty; instances hold no state of their own, since all fields belong
        /// to the class.
        /// </summary>
        public menu() { }
        /// <summary>
        /// No code here changes these values after initialisation, so each stays 1 until some other
        /// code assigns it.
        /// </summary>
        public static int mnuFile = 1;
        public static int mnuFileRead = 1;
        public static int mnuSaveAs = 1;
        public static int mnuDelete = 1;
        public static int mnuImport = 1;
        public static int mnuImportShape = 1;
        public static int mnuImportGoogle = 1;
        public static int mnuImportWaypoints = 1;
        public static int mnuPrint = 1;
        public static int mnuExport = 1;
        public static int mnuExportShape = 1;
        public static int mnuExportImage = 1;
        public static int mnuExportShapeKML = 1;
        public static int mnuExportPathKML = 1;
        public static int mnuExportPoints = 1;
        public static int mnuExportExcel = 1;
        public static int mnuExportOO = 1;
        public static int mnuBackup = 1;
        public static int mnuGPS = 1;
        public static int mnuGPSConnect = 1;
        public static int mnuGPSDisconnect = 1;
        public static int mnuGPSSimulation = 1;
        public static int mnuOptions = 1;
        public static int mnuOptionsAppData = 1;
        public static int mnuOptionsSetup = 1;
        public static int mnuOptionsAreaCounters = 1;
        public static int mnuOptionsNavigation = 1;
        public static int mnuOptionsGPSInfo = 1;
        public static int mnuOptionsGPSRawdata = 1;
        public static int mnuOptionsAccuracy = 1;
        public static int mnuOptionsShapeLayers = 1;
        public static int mnuOptionsNavigateTo = 1;
    }
}
