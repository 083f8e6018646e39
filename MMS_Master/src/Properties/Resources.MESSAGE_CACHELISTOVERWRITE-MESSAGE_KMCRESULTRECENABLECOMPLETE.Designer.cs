namespace MMS_Master.Properties {
    using System;
    
    
    /// <summary>
    ///   Strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {

        /// <summary>
        /// This cache list already contains entries with same name. Do you want to overwrite?.
        /// </summary>
        public static string MESSAGE_CACHELISTOVERWRITE {
            get {
                return ResourceManager.GetString("MESSAGE_CACHELISTOVERWRITE", resourceCulture);
            }
        }

        /// <summary>
        /// Caution!.
        /// </summary>
        public static string MESSAGE_CAUTION {
            get {
                return ResourceManager.GetString("MESSAGE_CAUTION", resourceCulture);
            }
        }

        /// <summary>
        /// Changing directory...
        /// </summary>
        public static string MESSAGE_CHANGINGDIRECTORY {
            get {
                return ResourceManager.GetString("MESSAGE_CHANGINGDIRECTORY", resourceCulture);
            }
        }

        /// <summary>
        /// Clearing Cache ...
        /// </summary>
        public static string MESSAGE_CLEARINGCACHE {
            get {
                return ResourceManager.GetString("MESSAGE_CLEARINGCACHE", resourceCulture);
            }
        }

        /// <summary>
        /// Clearing Command Temp ...
        /// </summary>
        public static string MESSAGE_CLEARINGCOMANDTOREMOVEMMSTEMP {
            get {
                return ResourceManager.GetString("MESSAGE_CLEARINGCOMANDTOREMOVEMMSTEMP", resourceCulture);
            }
        }

        /// <summary>
        /// Clip with name  not found.
        /// </summary>
        public static string MESSAGE_CLIPNOTFOUND {
            get {
                return ResourceManager.GetString("MESSAGE_CLIPNOTFOUND", resourceCulture);
            }
        }

        /// <summary>
        /// Clip store connected.
        /// </summary>
        public static string MESSAGE_CLIPSTORECONNECTED {
            get {
                return ResourceManager.GetString("MESSAGE_CLIPSTORECONNECTED", resourceCulture);
            }
        }

        /// <summary>
        /// Clip store disconnected.
        /// </summary>
        public static string MESSAGE_CLIPSTOREDISCONNECTED {
            get {
                return ResourceManager.GetString("MESSAGE_CLIPSTOREDISCONNECTED", resourceCulture);
            }
        }

        /// <summary>
        /// Completed.
        /// </summary>
        public static string MESSAGE_COMPLETED {
            get {
                return ResourceManager.GetString("MESSAGE_COMPLETED", resourceCulture);
            }
        }

        /// <summary>
        /// Completed Copying ....
        /// </summary>
        public static string MESSAGE_COMPLETEDCOPYING {
            get {
                return ResourceManager.GetString("MESSAGE_COMPLETEDCOPYING", resourceCulture);
            }
        }

        /// <summary>
        /// Completed deleting !!!.
        /// </summary>
        public static string MESSAGE_COMPLETEDDELETING {
            get {
                return ResourceManager.GetString("MESSAGE_COMPLETEDDELETING", resourceCulture);
            }
        }

        /// <summary>
        /// Are You Sure You Want To Abort Backup Operation ?.
        /// </summary>
        public static string MESSAGE_CONFIRMABORTBACKUP {
            get {
                return ResourceManager.GetString("MESSAGE_CONFIRMABORTBACKUP", resourceCulture);
            }
        }

        /// <summary>
        /// Are You Sure You Want To Abort Restore Operation ?.
        /// </summary>
        public static string MESSAGE_CONFIRMABORTRESTORE {
            get {
                return ResourceManager.GetString("MESSAGE_CONFIRMABORTRESTORE", resourceCulture);
            }
        }

        /// <summary>
        /// Do You Want To Apply Changes ?.
        /// </summary>
        public static string MESSAGE_CONFIRMAPPLY {
            get {
                return ResourceManager.GetString("MESSAGE_CONFIRMAPPLY", resourceCulture);
            }
        }

        /// <summary>
        /// Confirmation !!!.
        /// </summary>
        public static string MESSAGE_CONFIRMATION {
            get {
                return ResourceManager.GetString("MESSAGE_CONFIRMATION", resourceCulture);
            }
        }

        /// <summary>
        /// Are You Sure You Want To Continue Backup Operation In Simplex Mode ?.
        /// </summary>
        public static string MESSAGE_CONFIRMCONTINUEBACKUP {
            get {
                return ResourceManager.GetString("MESSAGE_CONFIRMCONTINUEBACKUP", resourceCulture);
            }
        }

        /// <summary>
        /// Are You Sure You Want To Continue Restore Operation In Simplex Mode ?.
        /// </summary>
        public static string MESSAGE_CONFIRMCONTINUERESTORE {
            get {
                return ResourceManager.GetString("MESSAGE_CONFIRMCONTINUERESTORE", resourceCulture);
            }
        }

        /// <summary>
        /// Do You Want To Set Concurrent Equalizer Curve Edit To Default ?.
        /// </summary>
        public static string MESSAGE_CONFIRMDEFAULTS {
            get {
                return ResourceManager.GetString("MESSAGE_CONFIRMDEFAULTS", resourceCulture);
            }
        }

        /// <summary>
        /// Are You Sure You Want To Exit From Image Backup Operation ?.
        /// </summary>
        public static string MESSAGE_CONFIRMEXITFROMBACKUP {
            get {
                return ResourceManager.GetString("MESSAGE_CONFIRMEXITFROMBACKUP", resourceCulture);
            }
        }

        /// <summary>
        /// Are You Sure You Want To Exit From Image Restore Operation ?.
        /// </summary>
        public static string MESSAGE_CONFIRMEXITFROMRESTORE {
            get {
                return ResourceManager.GetString("MESSAGE_CONFIRMEXITFROMRESTORE", resourceCulture);
            }
        }

        /// <summary>
        /// Connected FrameProc is not Kayenne Compatible...
        /// </summary>
        public static string MESSAGE_CONNECTEDFRAMENOTKAYENNE {
            get {
                return ResourceManager.GetString("MESSAGE_CONNECTEDFRAMENOTKAYENNE", resourceCulture);
            }
        }

        /// <summary>
        /// Inconsistency found with the USB Drive Data.
        ///
        ///Do you want to continue Consolidation of Media ? 
        ///
        ///Precautionary Measure : Backup Media.
        /// </summary>
        public static string MESSAGE_CONSOLIDATEMEDIACONFIRMATION {
            get {
                return ResourceManager.GetString("MESSAGE_CONSOLIDATEMEDIACONFIRMATION", resourceCulture);
            }
        }

        /// <summary>
        /// Do You Want To Continue ?.
        /// </summary>
        public static string MESSAGE_CONTINUE {
            get {
                return ResourceManager.GetString("MESSAGE_CONTINUE", resourceCulture);
            }
        }

        /// <summary>
        /// Copying Failed.
        /// </summary>
        public static string MESSAGE_COPYFAILED {
            get {
                return ResourceManager.GetString("MESSAGE_COPYFAILED", resourceCulture);
            }
        }

        /// <summary>
        /// Copying ...
        /// </summary>
        public static string MESSAGE_COPYING {
            get {
                return ResourceManager.GetString("MESSAGE_COPYING", resourceCulture);
            }
        }

        /// <summary>
        /// Copy operation completed.
        /// </summary>
        public static string MESSAGE_COPYOPERATIONCOMPLETED {
            get {
                return ResourceManager.GetString("MESSAGE_COPYOPERATIONCOMPLETED", resourceCulture);
            }
        }

        /// <summary>
        /// Copy Operation failed.
        /// </summary>
        public static string MESSAGE_COPYOPERATIONFAILED {
            get {
                return ResourceManager.GetString("MESSAGE_COPYOPERATIONFAILED", resourceCulture);
            }
        }

        /// <summary>
        /// Starting Copy operation ...
        /// </summary>
        public static string MESSAGE_COPYOPERATIONSTARTED {
            get {
                return ResourceManager.GetString("MESSAGE_COPYOPERATIONSTARTED", resourceCulture);
            }
        }

        /// <summary>
        /// Create Folder operation completed.
        /// </summary>
        public static string MESSAGE_CREATEFOLDEROPERATIONCOMPLETED {
            get {
                return ResourceManager.GetString("MESSAGE_CREATEFOLDEROPERATIONCOMPLETED", resourceCulture);
            }
        }

        /// <summary>
        /// Create Folder Operation failed.
        /// </summary>
        public static string MESSAGE_CREATEFOLDEROPERATIONFAILED {
            get {
                return ResourceManager.GetString("MESSAGE_CREATEFOLDEROPERATIONFAILED", resourceCulture);
            }
        }

        /// <summary>
        /// Starting Create Folder operation ...
        /// </summary>
        public static string MESSAGE_CREATEFOLDEROPERATIONSTARTED {
            get {
                return ResourceManager.GetString("MESSAGE_CREATEFOLDEROPERATIONSTARTED", resourceCulture);
            }
        }

        /// <summary>
        /// Creating ...
        /// </summary>
        public static string MESSAGE_CREATING {
            get {
                return ResourceManager.GetString("MESSAGE_CREATING", resourceCulture);
            }
        }

        /// <summary>
        /// with this file name already exists in
        ///Selected Directory, Do you want to continue ?.
        /// </summary>
        public static string MESSAGE_DELETE {
            get {
                return ResourceManager.GetString("MESSAGE_DELETE", resourceCulture);
            }
        }

        /// <summary>
        /// Are You Sure?.
        /// </summary>
        public static string MESSAGE_DELETE_ {
            get {
                return ResourceManager.GetString("MESSAGE_DELETE_", resourceCulture);
            }
        }

        /// <summary>
        /// Delete Attach patch completed.
        /// </summary>
        public static string MESSAGE_DELETEATTACHCOMPLETED {
            get {
                return ResourceManager.GetString("MESSAGE_DELETEATTACHCOMPLETED", resourceCulture);
            }
        }

        /// <summary>
        /// {0} Input lines Deleted.
        /// </summary>
        public static string MESSAGE_DELETECOMPLETED {
            get {
                return ResourceManager.GetString("MESSAGE_DELETECOMPLETED", resourceCulture);
            }
        }

        /// <summary>
        /// History and Favourites removed completed.
        /// </summary>
        public static string MESSAGE_DELETEHISTORYFAVOURITESCOMPLETED {
            get {
                return ResourceManager.GetString("MESSAGE_DELETEHISTORYFAVOURITESCOMPLETED", resourceCulture);
            }
        }

        /// <summary>
        /// Deleted file {0} completed.
        /// </summary>
        public static string MESSAGE_DELETEITEM {
            get {
                return ResourceManager.GetString("MESSAGE_DELETEITEM", resourceCulture);
            }
        }

        /// <summary>
        /// Loaded / Show History removed completed.
        /// </summary>
        public static string MESSAGE_DELETELOADSHOWHISTORYCOMPLETED {
            get {
                return ResourceManager.GetString("MESSAGE_DELETELOADSHOWHISTORYCOMPLETED", resourceCulture);
            }
        }

        /// <summary>
        /// Delete Operation completed.
        /// </summary>
        public static string MESSAGE_DELETEOPERATIONCOMPLETED {
            get {
                return ResourceManager.GetString("MESSAGE_DELETEOPERATIONCOMPLETED", resourceCulture);
            }
        }

        /// <summary>
        /// Delete Operation failed.
        /// </summary>
        public static string MESSAGE_DELETEOPERATIONFAILED {
            get {
                return ResourceManager.GetString("MESSAGE_DELETEOPERATIONFAILED", resourceCulture);
            }
        }

        /// <summary>
        /// Starting Delete operation ...
        /// </summary>
        public static string MESSAGE_DELETEOPERATIONSTARTED {
            get {
                return ResourceManager.GetString("MESSAGE_DELETEOPERATIONSTARTED", resourceCulture);
            }
        }

        /// <summary>
        /// Read only folder "{0}" can not be deleted.
        /// </summary>
        public static string MESSAGE_DELETEREADONLYFOLDER {
            get {
                return ResourceManager.GetString("MESSAGE_DELETEREADONLYFOLDER", resourceCulture);
            }
        }

        /// <summary>
        /// Are You Sure You Want To  To Delete {0} data.
        /// </summary>
        public static string MESSAGE_DELETEREG {
            get {
                return ResourceManager.GetString("MESSAGE_DELETEREG", resourceCulture);
            }
        }

        /// <summary>
        /// User colors removed completed.
        /// </summary>
        public static string MESSAGE_DELETEUSERCOLORSCOMPLETED {
            get {
                return ResourceManager.GetString("MESSAGE_DELETEUSERCOLORSCOMPLETED", resourceCulture);
            }
        }

        /// <summary>
        /// Deleting ...
        /// </summary>
        public static string MESSAGE_DELETING {
            get {
                return ResourceManager.GetString("MESSAGE_DELETING", resourceCulture);
            }
        }

        /// <summary>
        /// Deleting Attach...
        /// </summary>
        public static string MESSAGE_DELETINGATTACH {
            get {
                return ResourceManager.GetString("MESSAGE_DELETINGATTACH", resourceCulture);
            }
        }

        /// <summary>
        /// Removing History and Favourites...
        /// </summary>
        public static string MESSAGE_DELETINGHISTORYFAVOURITES {
            get {
                return ResourceManager.GetString("MESSAGE_DELETINGHISTORYFAVOURITES", resourceCulture);
            }
        }

        /// <summary>
        /// Removing Loaded / Show History...
        /// </summary>
        public static string MESSAGE_DELETINGLOADSHOWHISTORY {
            get {
                return ResourceManager.GetString("MESSAGE_DELETINGLOADSHOWHISTORY", resourceCulture);
            }
        }

        /// <summary>
        /// Removing User Colors...
        /// </summary>
        public static string MESSAGE_DELETINGUSERCOLORS {
            get {
                return ResourceManager.GetString("MESSAGE_DELETINGUSERCOLORS", resourceCulture);
            }
        }

        /// <summary>
        /// Rename key of System.Options.DenyRename should be set equal to Yes.
        /// </summary>
        public static string MESSAGE_DENYRENAMEINFRAMEERROR {
            get {
                return ResourceManager.GetString("MESSAGE_DENYRENAMEINFRAMEERROR", resourceCulture);
            }
        }

        /// <summary>
        /// Downloading ...
        /// </summary>
        public static string MESSAGE_DOWNLOAD {
            get {
                return ResourceManager.GetString("MESSAGE_DOWNLOAD", resourceCulture);
            }
        }

        /// <summary>
        /// The drive is not available.
        /// </summary>
        public static string MESSAGE_DRIVEISNOTAVAILABLE {
            get {
                return ResourceManager.GetString("MESSAGE_DRIVEISNOTAVAILABLE", resourceCulture);
            }
        }

        /// <summary>
        /// Error.
        /// </summary>
        public static string MESSAGE_EICLOGIN {
            get {
                return ResourceManager.GetString("MESSAGE_EICLOGIN", resourceCulture);
            }
        }

        /// <summary>
        /// Please Login to EIC and Fix.
        /// </summary>
        public static string MESSAGE_EICLOGINMSG {
            get {
                return ResourceManager.GetString("MESSAGE_EICLOGINMSG", resourceCulture);
            }
        }

        /// <summary>
        /// Error,\r\n“{0}”\r\n Field is empty, Delete node ?.
        /// </summary>
        public static string MESSAGE_EMPTYFIELDDELETENODE {
            get {
                return ResourceManager.GetString("MESSAGE_EMPTYFIELDDELETENODE", resourceCulture);
            }
        }

        /// <summary>
        /// Please Enter End Macro Id No..
        /// </summary>
        public static string MESSAGE_ENDMACROIDNO {
            get {
                return ResourceManager.GetString("MESSAGE_ENDMACROIDNO", resourceCulture);
            }
        }

        /// <summary>
        /// Fields in the engineer configuration files that are newly added / modified / removed are not reflecting in this engineer configuration changes.
        ///These fields will be loaded with the default values. Are you sure you want to Continue ?.
        /// </summary>
        public static string MESSAGE_ENGCONFIGLOADWARNING {
            get {
                return ResourceManager.GetString("MESSAGE_ENGCONFIGLOADWARNING", resourceCulture);
            }
        }

        /// <summary>
        /// Please Enter A Register..
        /// </summary>
        public static string MESSAGE_ENTERAREGISTER {
            get {
                return ResourceManager.GetString("MESSAGE_ENTERAREGISTER", resourceCulture);
            }
        }

        /// <summary>
        /// Please Select A Register Or Register Range In Screen..
        /// </summary>
        public static string MESSAGE_ENTERAREGISTERORRANGE {
            get {
                return ResourceManager.GetString("MESSAGE_ENTERAREGISTERORRANGE", resourceCulture);
            }
        }

        /// <summary>
        /// Please Enter A Armem Register Range..
        /// </summary>
        public static string MESSAGE_ENTERARMEMREGISTERRANGE {
            get {
                return ResourceManager.GetString("MESSAGE_ENTERARMEMREGISTERRANGE", resourceCulture);
            }
        }

        /// <summary>
        /// Please Enter A Show Name ..
        /// </summary>
        public static string MESSAGE_ENTERASHOWNAME {
            get {
                return ResourceManager.GetString("MESSAGE_ENTERASHOWNAME", resourceCulture);
            }
        }

        /// <summary>
        /// Please Enter A Start Id..
        /// </summary>
        public static string MESSAGE_ENTERASTARTID {
            get {
                return ResourceManager.GetString("MESSAGE_ENTERASTARTID", resourceCulture);
            }
        }

        /// <summary>
        /// Please Enter Cues Range..
        /// </summary>
        public static string MESSAGE_ENTERCUESRANGE {
            get {
                return ResourceManager.GetString("MESSAGE_ENTERCUESRANGE", resourceCulture);
            }
        }

        /// <summary>
        /// Please Enter PMEM Range..
        /// </summary>
        public static string MESSAGE_ENTEREDPMRANGE {
            get {
                return ResourceManager.GetString("MESSAGE_ENTEREDPMRANGE", resourceCulture);
            }
        }

        /// <summary>
        /// Please Enter Emem Register Range..
        /// </summary>
        public static string MESSAGE_ENTEREMEMRANGE {
            get {
                return ResourceManager.GetString("MESSAGE_ENTEREMEMRANGE", resourceCulture);
            }
        }

        /// <summary>
        /// Please Enter Local Backup path.
        /// </summary>
        public static string MESSAGE_ENTERLOCALBACKUPPATH {
            get {
                return ResourceManager.GetString("MESSAGE_ENTERLOCALBACKUPPATH", resourceCulture);
            }
        }

        /// <summary>
        /// Please Enter Macro Range..
        /// </summary>
        public static string MESSAGE_ENTERMACRORANGE {
            get {
                return ResourceManager.GetString("MESSAGE_ENTERMACRORANGE", resourceCulture);
            }
        }

        /// <summary>
        /// Please Enter Rmem Address Range..
        /// </summary>
        public static string MESSAGE_ENTERPMEMRANGE {
            get {
                return ResourceManager.GetString("MESSAGE_ENTERPMEMRANGE", resourceCulture);
            }
        }

        /// <summary>
        /// Please Enter Rmem Register Range..
        /// </summary>
        public static string MESSAGE_ENTERRMEMRANGE {
            get {
                return ResourceManager.GetString("MESSAGE_ENTERRMEMRANGE", resourceCulture);
            }
        }

        /// <summary>
        /// Please Enter Scheduled Backup Settings.
        /// </summary>
        public static string MESSAGE_ENTERSCHEDULEDBACKUPSETTINGS {
            get {
                return ResourceManager.GetString("MESSAGE_ENTERSCHEDULEDBACKUPSETTINGS", resourceCulture);
            }
        }

        /// <summary>
        /// Please Enter A Show Name..
        /// </summary>
        public static string MESSAGE_ENTERSHOWNAME {
            get {
                return ResourceManager.GetString("MESSAGE_ENTERSHOWNAME", resourceCulture);
            }
        }

        /// <summary>
        /// Please Enter A Start Register..
        /// </summary>
        public static string MESSAGE_ENTERSTARTREGISTER {
            get {
                return ResourceManager.GetString("MESSAGE_ENTERSTARTREGISTER", resourceCulture);
            }
        }

        /// <summary>
        /// Error !.
        /// </summary>
        public static string MESSAGE_ERROR {
            get {
                return ResourceManager.GetString("MESSAGE_ERROR", resourceCulture);
            }
        }

        /// <summary>
        /// Error copying.
        /// </summary>
        public static string MESSAGE_ERRORCOPYING {
            get {
                return ResourceManager.GetString("MESSAGE_ERRORCOPYING", resourceCulture);
            }
        }

        /// <summary>
        /// Error copying logs! .
        /// </summary>
        public static string MESSAGE_ERRORCOPYINGLOGS {
            get {
                return ResourceManager.GetString("MESSAGE_ERRORCOPYINGLOGS", resourceCulture);
            }
        }

        /// <summary>
        /// Error Deleting.
        /// </summary>
        public static string MESSAGE_ERRORDELETING {
            get {
                return ResourceManager.GetString("MESSAGE_ERRORDELETING", resourceCulture);
            }
        }

        /// <summary>
        /// Exited with error.
        /// </summary>
        public static string MESSAGE_EXITEDWITHERROR {
            get {
                return ResourceManager.GetString("MESSAGE_EXITEDWITHERROR", resourceCulture);
            }
        }

        /// <summary>
        /// File Error.
        /// </summary>
        public static string MESSAGE_FILEERROR {
            get {
                return ResourceManager.GetString("MESSAGE_FILEERROR", resourceCulture);
            }
        }

        /// <summary>
        /// File Name .
        /// </summary>
        public static string MESSAGE_FILENAME {
            get {
                return ResourceManager.GetString("MESSAGE_FILENAME", resourceCulture);
            }
        }

        /// <summary>
        /// File with this name already present.
        /// </summary>
        public static string MESSAGE_FILENAMEOVERWRITE {
            get {
                return ResourceManager.GetString("MESSAGE_FILENAMEOVERWRITE", resourceCulture);
            }
        }

        /// <summary>
        /// File Not Found !.
        /// </summary>
        public static string MESSAGE_FILENOTFOUND {
            get {
                return ResourceManager.GetString("MESSAGE_FILENOTFOUND", resourceCulture);
            }
        }

        /// <summary>
        /// Aborted! Del Show list file does not exist.
        /// </summary>
        public static string MESSAGE_FILEOPSSHOWABORTED {
            get {
                return ResourceManager.GetString("MESSAGE_FILEOPSSHOWABORTED", resourceCulture);
            }
        }

        /// <summary>
        /// File type.
        /// </summary>
        public static string MESSAGE_FILETYPE {
            get {
                return ResourceManager.GetString("MESSAGE_FILETYPE", resourceCulture);
            }
        }

        /// <summary>
        /// Folder already exists !.
        /// </summary>
        public static string MESSAGE_FOLDERALREADYEXIST {
            get {
                return ResourceManager.GetString("MESSAGE_FOLDERALREADYEXIST", resourceCulture);
            }
        }

        /// <summary>
        /// Confirmation ?.
        /// </summary>
        public static string MESSAGE_FORBIDDEN {
            get {
                return ResourceManager.GetString("MESSAGE_FORBIDDEN", resourceCulture);
            }
        }

        /// <summary>
        /// Frame Cannot Be Reached...
        /// </summary> 
        public static string MESSAGE_FRAMECANNOTBEREACHED {
            get {
                return ResourceManager.GetString("MESSAGE_FRAMECANNOTBEREACHED", resourceCulture);
            }
        }

        /// <summary>
        /// Frame connected.
        /// </summary>
        public static string MESSAGE_FRAMECONNECTED {
            get {
                return ResourceManager.GetString("MESSAGE_FRAMECONNECTED", resourceCulture);
            }
        }

        /// <summary>
        /// Controller is Busy ,Please Try Again Later...
        /// </summary>
        public static string MESSAGE_FRAMEISBUSY {
            get {
                return ResourceManager.GetString("MESSAGE_FRAMEISBUSY", resourceCulture);
            }
        }

        /// <summary>
        /// Controller is Busy!
        ///
        /// Do You Want To Try Again?.
        /// </summary>
        public static string MESSAGE_FRAMEISBUSYCONFIRMATION {
            get {
                return ResourceManager.GetString("MESSAGE_FRAMEISBUSYCONFIRMATION", resourceCulture);
            }
        }

        /// <summary>
        /// Frame is not fully operational.
        /// </summary>
        public static string MESSAGE_FRAMEISNOTFULLYOPERATIONAL {
            get {
                return ResourceManager.GetString("MESSAGE_FRAMEISNOTFULLYOPERATIONAL", resourceCulture);
            }
        }

        /// <summary>
        /// Frame is not fully operational! .
        /// </summary>
        public static string MESSAGE_FRAMEISNOTFULLYOPERATIONALLOADABORTED {
            get {
                return ResourceManager.GetString("MESSAGE_FRAMEISNOTFULLYOPERATIONALLOADABORTED", resourceCulture);
            }
        }

        /// <summary>
        /// Frame is not fully operational! .
        /// </summary>
        public static string MESSAGE_FRAMEISNOTFULLYOPERATIONALSAVEABORTED {
            get {
                return ResourceManager.GetString("MESSAGE_FRAMEISNOTFULLYOPERATIONALSAVEABORTED", resourceCulture);
            }
        }

        /// <summary>
        /// Provide a name without the illegal char \ / : * ? \" &lt; &gt; | And also it should not equal to Shared Memory names /  Arm_MVT1 Arm_MVT2  MVT1 MVT2 Arm_Ptn_MVT1 Arm_Ptn_MVT2 Ptn_MVT1 Ptn_MVT2.
        /// </summary>
        public static string MESSAGE_ILLEGALCHAR {
            get {
                return ResourceManager.GetString("MESSAGE_ILLEGALCHAR", resourceCulture);
            }
        }

        /// <summary>
        /// Illegal character and Reserved Name are not allowed.
        /// </summary>
        public static string MESSAGE_ILLEGALCHARSANDRESERVEDNAMESNOTALLOWED {
            get {
                return ResourceManager.GetString("MESSAGE_ILLEGALCHARSANDRESERVEDNAMESNOTALLOWED", resourceCulture);
            }
        }

        /// <summary>
        /// Illegal character(s) are not allowed.
        /// </summary>
        public static string MESSAGE_ILLEGALCHARSNOTALLOWED {
            get {
                return ResourceManager.GetString("MESSAGE_ILLEGALCHARSNOTALLOWED", resourceCulture);
            }
        }

        /// <summary>
        /// Image is locked.
        /// </summary>
        public static string MESSAGE_IMAGELOCKED {
            get {
                return ResourceManager.GetString("MESSAGE_IMAGELOCKED", resourceCulture);
            }
        }

        /// <summary>
        /// Image not found !.
        /// </summary>
        public static string MESSAGE_IMAGENOTFOUND {
            get {
                return ResourceManager.GetString("MESSAGE_IMAGENOTFOUND", resourceCulture);
            }
        }

        /// <summary>
        /// Incomplete / corrupt Images found.
        ///Do you want to repair ?.
        /// </summary>
        public static string MESSAGE_INCOMPLETEIMAGESFOUND {
            get {
                return ResourceManager.GetString("MESSAGE_INCOMPLETEIMAGESFOUND", resourceCulture);
            }
        }

        /// <summary>
        /// Password is incorrect.
        /// </summary>
        public static string MESSAGE_INCORRECTPASSWORD {
            get {
                return ResourceManager.GetString("MESSAGE_INCORRECTPASSWORD", resourceCulture);
            }
        }

        /// <summary>
        /// Information.
        /// </summary>
        public static string MESSAGE_INFORMATION {
            get {
                return ResourceManager.GetString("MESSAGE_INFORMATION", resourceCulture);
            }
        }

        /// <summary>
        /// Initialize Component.
        /// </summary>
        public static string MESSAGE_INIT_COMPONENT {
            get {
                return ResourceManager.GetString("MESSAGE_INIT_COMPONENT", resourceCulture);
            }
        }

        /// <summary>
        /// Initialize NavMenu.
        /// </summary>
        public static string MESSAGE_INIT_NAVMENU {
            get {
                return ResourceManager.GetString("MESSAGE_INIT_NAVMENU", resourceCulture);
            }
        }

        /// <summary>
        /// Initialize System.
        /// </summary>
        public static string MESSAGE_INIT_SYSTEM {
            get {
                return ResourceManager.GetString("MESSAGE_INIT_SYSTEM", resourceCulture);
            }
        }

        /// <summary>
        /// Initialize ...
        /// </summary>
        public static string MESSAGE_INITIALIZE {
            get {
                return ResourceManager.GetString("MESSAGE_INITIALIZE", resourceCulture);
            }
        }

        /// <summary>
        /// Initializing USB Temp completed ...
        /// </summary>
        public static string MESSAGE_INITIALIZEUSBTEMPCOMPLETED {
            get {
                return ResourceManager.GetString("MESSAGE_INITIALIZEUSBTEMPCOMPLETED", resourceCulture);
            }
        }

        /// <summary>
        /// Initializing ...
        /// </summary>
        public static string MESSAGE_INITIALIZING {
            get {
                return ResourceManager.GetString("MESSAGE_INITIALIZING", resourceCulture);
            }
        }

        /// <summary>
        /// Initializing Copy Operation ...
        /// </summary>
        public static string MESSAGE_INITIALIZINGCOPYOPERATION {
            get {
                return ResourceManager.GetString("MESSAGE_INITIALIZINGCOPYOPERATION", resourceCulture);
            }
        }

        /// <summary>
        /// Initializing USB Temp ...
        /// </summary>
        public static string MESSAGE_INITIALIZINGUSBTEMP {
            get {
                return ResourceManager.GetString("MESSAGE_INITIALIZINGUSBTEMP", resourceCulture);
            }
        }

        /// <summary>
        /// Target drive is insufficient space.
        /// </summary>
        public static string MESSAGE_INSUFFICIENTSPACE {
            get {
                return ResourceManager.GetString("MESSAGE_INSUFFICIENTSPACE", resourceCulture);
            }
        }

        /// <summary>
        /// Internal Error.
        /// </summary>
        public static string MESSAGE_INTERNALERROR {
            get {
                return ResourceManager.GetString("MESSAGE_INTERNALERROR", resourceCulture);
            }
        }

        /// <summary>
        /// Invalid Destination path.
        /// </summary>
        public static string MESSAGE_INVALIDDESTPATH {
            get {
                return ResourceManager.GetString("MESSAGE_INVALIDDESTPATH", resourceCulture);
            }
        }

        /// <summary>
        /// Invalid folder name.
        /// </summary>
        public static string MESSAGE_INVALIDFOLDERNAME {
            get {
                return ResourceManager.GetString("MESSAGE_INVALIDFOLDERNAME", resourceCulture);
            }
        }

        /// <summary>
        /// Invalid IP Adrress.
        /// </summary>
        public static string MESSAGE_INVALIDIPADDRESS {
            get {
                return ResourceManager.GetString("MESSAGE_INVALIDIPADDRESS", resourceCulture);
            }
        }

        /// <summary>
        /// Invalid .xml File provided as an input.
        /// </summary>
        public static string MESSAGE_INVALIDMETADATAFILE {
            get {
                return ResourceManager.GetString("MESSAGE_INVALIDMETADATAFILE", resourceCulture);
            }
        }

        /// <summary>
        /// Invalid Range.
        /// </summary>
        public static string MESSAGE_INVALIDRANGE {
            get {
                return ResourceManager.GetString("MESSAGE_INVALIDRANGE", resourceCulture);
            }
        }

        /// <summary>
        /// Please Open a File.
        /// </summary>
        public static string MESSAGE_INVALIDRANGE1 {
            get {
                return ResourceManager.GetString("MESSAGE_INVALIDRANGE1", resourceCulture);
            }
        }

        /// <summary>
        /// Copy job cancelled.
        /// </summary>
        public static string MESSAGE_JOBCANCELLED {
            get {
                return ResourceManager.GetString("MESSAGE_JOBCANCELLED", resourceCulture);
            }
        }

        /// <summary>
        /// The jobs will be deleted.
        /// </summary>
        public static string MESSAGE_JOBSWILLBEDELETED {
            get {
                return ResourceManager.GetString("MESSAGE_JOBSWILLBEDELETED", resourceCulture);
            }
        }

        /// <summary>
        /// Karrera Panel PCU fan 1 faulted.
        /// </summary>
        public static string MESSAGE_KARRERAPANELPCUFAN1FAULT {
            get {
                return ResourceManager.GetString("MESSAGE_KARRERAPANELPCUFAN1FAULT", resourceCulture);
            }
        }

        /// <summary>
        /// Karrera Panel PCU fan 1 fault Cleared.
        /// </summary>
        public static string MESSAGE_KARRERAPANELPCUFAN1FAULTCLEAR {
            get {
                return ResourceManager.GetString("MESSAGE_KARRERAPANELPCUFAN1FAULTCLEAR", resourceCulture);
            }
        }

        /// <summary>
        /// Karrera Panel PCU fan 1 OK.
        /// </summary>
        public static string MESSAGE_KARRERAPANELPCUFAN1OK {
            get {
                return ResourceManager.GetString("MESSAGE_KARRERAPANELPCUFAN1OK", resourceCulture);
            }
        }

        /// <summary>
        /// Karrera Panel PCU fan 1 slow.
        /// </summary>
        public static string MESSAGE_KARRERAPANELPCUFAN1SLOW {
            get {
                return ResourceManager.GetString("MESSAGE_KARRERAPANELPCUFAN1SLOW", resourceCulture);
            }
        }

        /// <summary>
        /// Karrera Panel PCU fan 2 faulted.
        /// </summary>
        public static string MESSAGE_KARRERAPANELPCUFAN2FAULT {
            get {
                return ResourceManager.GetString("MESSAGE_KARRERAPANELPCUFAN2FAULT", resourceCulture);
            }
        }

        /// <summary>
        /// Karrera Panel PCU fan 2 fault Cleared.
        /// </summary>
        public static string MESSAGE_KARRERAPANELPCUFAN2FAULTCLEAR {
            get {
                return ResourceManager.GetString("MESSAGE_KARRERAPANELPCUFAN2FAULTCLEAR", resourceCulture);
            }
        }

        /// <summary>
        /// Karrera Panel PCU fan 2 OK.
        /// </summary>
        public static string MESSAGE_KARRERAPANELPCUFAN2OK {
            get {
                return ResourceManager.GetString("MESSAGE_KARRERAPANELPCUFAN2OK", resourceCulture);
            }
        }

        /// <summary>
        /// Karrera Panel PCU fan 2 slow.
        /// </summary>
        public static string MESSAGE_KARRERAPANELPCUFAN2SLOW {
            get {
                return ResourceManager.GetString("MESSAGE_KARRERAPANELPCUFAN2SLOW", resourceCulture);
            }
        }

        /// <summary>
        /// Karrera Panel PCU fan 3 faulted.
        /// </summary>
        public static string MESSAGE_KARRERAPANELPCUFAN3FAULT {
            get {
                return ResourceManager.GetString("MESSAGE_KARRERAPANELPCUFAN3FAULT", resourceCulture);
            }
        }

        /// <summary>
        /// Karrera Panel PCU fan 3 fault Cleared.
        /// </summary>
        public static string MESSAGE_KARRERAPANELPCUFAN3FAULTCLEAR {
            get {
                return ResourceManager.GetString("MESSAGE_KARRERAPANELPCUFAN3FAULTCLEAR", resourceCulture);
            }
        }

        /// <summary>
        /// Karrera Panel PCU fan 3 OK.
        /// </summary>
        public static string MESSAGE_KARRERAPANELPCUFAN3OK {
            get {
                return ResourceManager.GetString("MESSAGE_KARRERAPANELPCUFAN3OK", resourceCulture);
            }
        }

        /// <summary>
        /// Karrera Panel PCU fan 3 slow.
        /// </summary>
        public static string MESSAGE_KARRERAPANELPCUFAN3SLOW {
            get {
                return ResourceManager.GetString("MESSAGE_KARRERAPANELPCUFAN3SLOW", resourceCulture);
            }
        }

        /// <summary>
        /// Karrera Panel PCU temperature too high.
        /// </summary>
        public static string MESSAGE_KARRERAPANELPCUTEMPHIGH {
            get {
                return ResourceManager.GetString("MESSAGE_KARRERAPANELPCUTEMPHIGH", resourceCulture);
            }
        }

        /// <summary>
        /// Karrera Panel PCU temperature OK.
        /// </summary>
        public static string MESSAGE_KARRERAPANELPCUTEMPOK {
            get {
                return ResourceManager.GetString("MESSAGE_KARRERAPANELPCUTEMPOK", resourceCulture);
            }
        }

        /// <summary>
        /// Karrera Panel power supply 1 fan not work.
        /// </summary>
        public static string MESSAGE_KARRERAPANELPS1FANNOTWORK {
            get {
                return ResourceManager.GetString("MESSAGE_KARRERAPANELPS1FANNOTWORK", resourceCulture);
            }
        }

        /// <summary>
        /// Karrera Panel power supply 1 fan working.
        /// </summary>
        public static string MESSAGE_KARRERAPANELPS1FANWORKING {
            get {
                return ResourceManager.GetString("MESSAGE_KARRERAPANELPS1FANWORKING", resourceCulture);
            }
        }

        /// <summary>
        /// Karrera Panel power supply 1 not present.
        /// </summary>
        public static string MESSAGE_KARRERAPANELPS1NOTPRESENT {
            get {
                return ResourceManager.GetString("MESSAGE_KARRERAPANELPS1NOTPRESENT", resourceCulture);
            }
        }

        /// <summary>
        /// Karrera Panel power supply 1 off.
        /// </summary>
        public static string MESSAGE_KARRERAPANELPS1OFF {
            get {
                return ResourceManager.GetString("MESSAGE_KARRERAPANELPS1OFF", resourceCulture);
            }
        }

        /// <summary>
        /// Karrera Panel power supply 1 ON.
        /// </summary>
        public static string MESSAGE_KARRERAPANELPS1ON {
            get {
                return ResourceManager.GetString("MESSAGE_KARRERAPANELPS1ON", resourceCulture);
            }
        }

        /// <summary>
        /// Karrera Panel power supply 1 present.
        /// </summary>
        public static string MESSAGE_KARRERAPANELPS1PRESENT {
            get {
                return ResourceManager.GetString("MESSAGE_KARRERAPANELPS1PRESENT", resourceCulture);
            }
        }

        /// <summary>
        /// Karrera Panel power supply 2 fan not work.
        /// </summary>
        public static string MESSAGE_KARRERAPANELPS2FANNOTWORK {
            get {
                return ResourceManager.GetString("MESSAGE_KARRERAPANELPS2FANNOTWORK", resourceCulture);
            }
        }

        /// <summary>
        /// Karrera Panel power supply 2 fan working.
        /// </summary>
        public static string MESSAGE_KARRERAPANELPS2FANWORKING {
            get {
                return ResourceManager.GetString("MESSAGE_KARRERAPANELPS2FANWORKING", resourceCulture);
            }
        }

        /// <summary>
        /// Karrera Panel power supply 2 not present.
        /// </summary>
        public static string MESSAGE_KARRERAPANELPS2NOTPRESENT {
            get {
                return ResourceManager.GetString("MESSAGE_KARRERAPANELPS2NOTPRESENT", resourceCulture);
            }
        }

        /// <summary>
        /// Karrera Panel power supply 2 off.
        /// </summary>
        public static string MESSAGE_KARRERAPANELPS2OFF {
            get {
                return ResourceManager.GetString("MESSAGE_KARRERAPANELPS2OFF", resourceCulture);
            }
        }

        /// <summary>
        /// Karrera Panel power supply 2 ON.
        /// </summary>
        public static string MESSAGE_KARRERAPANELPS2ON {
            get {
                return ResourceManager.GetString("MESSAGE_KARRERAPANELPS2ON", resourceCulture);
            }
        }

        /// <summary>
        /// Karrera Panel power supply 2 present.
        /// </summary>
        public static string MESSAGE_KARRERAPANELPS2PRESENT {
            get {
                return ResourceManager.GetString("MESSAGE_KARRERAPANELPS2PRESENT", resourceCulture);
            }
        }

        /// <summary>
        /// Keytrack not present.
        /// </summary>
        public static string MESSAGE_KEYTRACKNOTPRESENT {
            get {
                return ResourceManager.GetString("MESSAGE_KEYTRACKNOTPRESENT", resourceCulture);
            }
        }

        /// <summary>
        /// KMC Result Delete Aborted.
        /// </summary>
        public static string MESSAGE_KMCRESULTDELETEABORTED {
            get {
                return ResourceManager.GetString("MESSAGE_KMCRESULTDELETEABORTED", resourceCulture);
            }
        }

        /// <summary>
        /// KMC Result Delete Complete!.
        /// </summary>
        public static string MESSAGE_KMCRESULTDELETECOMPLETE {
            get {
                return ResourceManager.GetString("MESSAGE_KMCRESULTDELETECOMPLETE", resourceCulture);
            }
        }

        /// <summary>
        /// KMC Result Delete Failed.
        /// </summary>
        public static string MESSAGE_KMCRESULTDELETEFAILED {
            get {
                return ResourceManager.GetString("MESSAGE_KMCRESULTDELETEFAILED", resourceCulture);
            }
        }

        /// <summary>
        /// KMC Result Delete received.
        /// </summary>
        public static string MESSAGE_KMCRESULTDELETERECVD {
            get {
                return ResourceManager.GetString("MESSAGE_KMCRESULTDELETERECVD", resourceCulture);
            }
        }

        /// <summary>
        /// KMC Result Delete Timeout.
        /// </summary>
        public static string MESSAGE_KMCRESULTDELETETIMEOUT {
            get {
                return ResourceManager.GetString("MESSAGE_KMCRESULTDELETETIMEOUT", resourceCulture);
            }
        }

        /// <summary>
        /// KMC Result Eject Aborted.
        /// </summary>
        public static string MESSAGE_KMCRESULTEJECTABORTED {
            get {
                return ResourceManager.GetString("MESSAGE_KMCRESULTEJECTABORTED", resourceCulture);
            }
        }

        /// <summary>
        /// KMC Result Eject Complete!.
        /// </summary>
        public static string MESSAGE_KMCRESULTEJECTCOMPLETE {
            get {
                return ResourceManager.GetString("MESSAGE_KMCRESULTEJECTCOMPLETE", resourceCulture);
            }
        }

        /// <summary>
        /// KMC Result Eject Failed.
        /// </summary>
        public static string MESSAGE_KMCRESULTEJECTFAILED {
            get {
                return ResourceManager.GetString("MESSAGE_KMCRESULTEJECTFAILED", resourceCulture);
            }
        }

        /// <summary>
        /// KMC Result Eject received.
        /// </summary>
        public static string MESSAGE_KMCRESULTEJECTRECVD {
            get {
                return ResourceManager.GetString("MESSAGE_KMCRESULTEJECTRECVD", resourceCulture);
            }
        }

        /// <summary>
        /// KMC Result Eject Timeout.
        /// </summary>
        public static string MESSAGE_KMCRESULTEJECTTIMEOUT {
            get {
                return ResourceManager.GetString("MESSAGE_KMCRESULTEJECTTIMEOUT", resourceCulture);
            }
        }

        /// <summary>
        /// KMC Result recived is NULL.
        /// </summary>
        public static string MESSAGE_KMCRESULTNULL {
            get {
                return ResourceManager.GetString("MESSAGE_KMCRESULTNULL", resourceCulture);
            }
        }

        /// <summary>
        /// KMC Result Record Disable Aborted.
        /// </summary>
        public static string MESSAGE_KMCRESULTRECDISABLEABORTED {
            get {
                return ResourceManager.GetString("MESSAGE_KMCRESULTRECDISABLEABORTED", resourceCulture);
            }
        }

        /// <summary>
        /// KMC Result Record Disable Complete!.
        /// </summary>
        public static string MESSAGE_KMCRESULTRECDISABLECOMPLETE {
            get {
                return ResourceManager.GetString("MESSAGE_KMCRESULTRECDISABLECOMPLETE", resourceCulture);
            }
        }

        /// <summary>
        /// KMC Result Record Disable Failed.
        /// </summary>
        public static string MESSAGE_KMCRESULTRECDISABLEFAILED {
            get {
                return ResourceManager.GetString("MESSAGE_KMCRESULTRECDISABLEFAILED", resourceCulture);
            }
        }

        /// <summary>
        /// KMC Result Record Disable received.
        /// </summary>
        public static string MESSAGE_KMCRESULTRECDISABLERECVD {
            get {
                return ResourceManager.GetString("MESSAGE_KMCRESULTRECDISABLERECVD", resourceCulture);
            }
        }

        /// <summary>
        /// KMC Result Record Disable Timeout.
        /// </summary>
        public static string MESSAGE_KMCRESULTRECDISABLETIMEOUT {
            get {
                return ResourceManager.GetString("MESSAGE_KMCRESULTRECDISABLETIMEOUT", resourceCulture);
            }
        }

        /// <summary>
        /// KMC Result Record Enable Aborted.
        /// </summary>
        public static string MESSAGE_KMCRESULTRECENABLEABORTED {
            get {
                return ResourceManager.GetString("MESSAGE_KMCRESULTRECENABLEABORTED", resourceCulture);
            }
        }

        /// <summary>
        /// KMC Result Record Enable Complete!.
        /// </summary>
        public static string MESSAGE_KMCRESULTRECENABLECOMPLETE {
            get {
                return ResourceManager.GetString("MESSAGE_KMCRESULTRECENABLECOMPLETE", resourceCulture);
            }
        }
    }
}
