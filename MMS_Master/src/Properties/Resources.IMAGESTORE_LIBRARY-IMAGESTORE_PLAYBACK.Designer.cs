namespace MMS_Master.Properties {
    using System;
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to NORMALIZING IMAGES - PLEASE WAIT AS THIS MAY TAKE A FEW MOMENTS.
        /// </summary>
        public static string IMAGESTORE_LIBRARY_NORMALIZING {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_NORMALIZING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Image Store does not have enough free space for these images. See system administrator..
        /// </summary>
        public static string IMAGESTORE_LIBRARY_NOTENOUGHFREESPACE {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_NOTENOUGHFREESPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paste items failed (timeout)..
        /// </summary>
        public static string IMAGESTORE_LIBRARY_PASTEFAILED {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_PASTEFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0% complete.
        /// </summary>
        public static string IMAGESTORE_LIBRARY_PERCENT0 {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_PERCENT0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 99% complete.
        /// </summary>
        public static string IMAGESTORE_LIBRARY_PERCENT99 {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_PERCENT99", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LOADING WITH PNG FILES USED FOR ALPHA FILLS...
        /// </summary>
        public static string IMAGESTORE_LIBRARY_PNG {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_PNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter a range of images.
        /// </summary>
        public static string IMAGESTORE_LIBRARY_RANGE {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_RANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SAVING FRAME NUMBERS IN EPIC...
        /// </summary>
        public static string IMAGESTORE_LIBRARY_SAVING {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_SAVING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select 1 or more images.
        /// </summary>
        public static string IMAGESTORE_LIBRARY_SELECTIMAGES {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_SELECTIMAGES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Image Store didn&apos;t receive any Starting ID Text Box value.
        /// </summary>
        public static string IMAGESTORE_LIBRARY_STARIDTEXTBOXVALUEISEMPTY {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_STARIDTEXTBOXVALUEISEMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to START.
        /// </summary>
        public static string IMAGESTORE_LIBRARY_START {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_START", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start ID.
        /// </summary>
        public static string IMAGESTORE_LIBRARY_STARTIDNUMBER {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_STARTIDNUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Image Store didn&apos;t receive any Start Register.
        /// </summary>
        public static string IMAGESTORE_LIBRARY_STARTREGISTER {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_STARTREGISTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DISCONNECTED FROM SUMMIT.
        /// </summary>
        public static string IMAGESTORE_LIBRARY_SUMMITDISCONNECTED {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_SUMMITDISCONNECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SWAP.
        /// </summary>
        public static string IMAGESTORE_LIBRARY_SWAP {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_SWAP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TO.
        /// </summary>
        public static string IMAGESTORE_LIBRARY_TO {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_TO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TO IMAGESTORE CACHE.
        /// </summary>
        public static string IMAGESTORE_LIBRARY_TOCACHE {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_TOCACHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TO IMAGE STORE CLIP STORE.
        /// </summary>
        public static string IMAGESTORE_LIBRARY_TOCLIPSTORE {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_TOCLIPSTORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TO DISK.
        /// </summary>
        public static string IMAGESTORE_LIBRARY_TODISKFOLDERS {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_TODISKFOLDERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TO CACHE [OFFLINE].
        /// </summary>
        public static string IMAGESTORE_LIBRARY_TOEIF {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_TOEIF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TO CACHE [OFFLINE CLIP STORE].
        /// </summary>
        public static string IMAGESTORE_LIBRARY_TOEIFCLIP {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_TOEIFCLIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TO IMAGE STORE.
        /// </summary>
        public static string IMAGESTORE_LIBRARY_TOIMAGESTORE {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_TOIMAGESTORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TO MIVONOR.
        /// </summary>
        public static string IMAGESTORE_LIBRARY_TOKIF {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_TOKIF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TO CACHE [MIVONOR CLIP STORE].
        /// </summary>
        public static string IMAGESTORE_LIBRARY_TOKIFCLIP {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_TOKIFCLIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TO SUMMIT.
        /// </summary>
        public static string IMAGESTORE_LIBRARY_TOSUMMIT {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_TOSUMMIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TRANSFER.
        /// </summary>
        public static string IMAGESTORE_LIBRARY_TRANSFER {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_TRANSFER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TRANSFERRING.
        /// </summary>
        public static string IMAGESTORE_LIBRARY_TRANSFERRING {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_TRANSFERRING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An unexpected error has occurred..
        /// </summary>
        public static string IMAGESTORE_LIBRARY_UNEXPECTEDERROR {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_UNEXPECTEDERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An unknown error has occurred..
        /// </summary>
        public static string IMAGESTORE_LIBRARY_UNKNOWNERROR {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_UNKNOWNERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to... Waiting for response from Clip Store.
        /// </summary>
        public static string IMAGESTORE_LIBRARY_WAITINGRESPONSEFROMCLIPSTORE {
            get {
                return ResourceManager.GetString("IMAGESTORE_LIBRARY_WAITINGRESPONSEFROMCLIPSTORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MEMORY.
        /// </summary>
        public static string IMAGESTORE_MEMORY {
            get {
                return ResourceManager.GetString("IMAGESTORE_MEMORY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Audio.
        /// </summary>
        public static string IMAGESTORE_MOVIEEDIT_AUDIO {
            get {
                return ResourceManager.GetString("IMAGESTORE_MOVIEEDIT_AUDIO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Build of new movie cancelled.
        /// </summary>
        public static string IMAGESTORE_MOVIEEDIT_BUILDCANCELLED {
            get {
                return ResourceManager.GetString("IMAGESTORE_MOVIEEDIT_BUILDCANCELLED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Build New Movie.
        /// </summary>
        public static string IMAGESTORE_MOVIEEDIT_BUILDMOVIE {
            get {
                return ResourceManager.GetString("IMAGESTORE_MOVIEEDIT_BUILDMOVIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Movie.
        /// </summary>
        public static string IMAGESTORE_MOVIEEDIT_CHANGEMOVIE {
            get {
                return ResourceManager.GetString("IMAGESTORE_MOVIEEDIT_CHANGEMOVIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to At least one clip in a new image is missing 
        ///in the image store..
        /// </summary>
        public static string IMAGESTORE_MOVIEEDIT_CLIPMISSING {
            get {
                return ResourceManager.GetString("IMAGESTORE_MOVIEEDIT_CLIPMISSING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Go To in.
        /// </summary>
        public static string IMAGESTORE_MOVIEEDIT_GOTOIN {
            get {
                return ResourceManager.GetString("IMAGESTORE_MOVIEEDIT_GOTOIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Go To out.
        /// </summary>
        public static string IMAGESTORE_MOVIEEDIT_GOTOOUT {
            get {
                return ResourceManager.GetString("IMAGESTORE_MOVIEEDIT_GOTOOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hold Sync.
        /// </summary>
        public static string IMAGESTORE_MOVIEEDIT_HOLDSYNC {
            get {
                return ResourceManager.GetString("IMAGESTORE_MOVIEEDIT_HOLDSYNC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Key Cut.
        /// </summary>
        public static string IMAGESTORE_MOVIEEDIT_KEYCUT {
            get {
                return ResourceManager.GetString("IMAGESTORE_MOVIEEDIT_KEYCUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lock Audio.
        /// </summary>
        public static string IMAGESTORE_MOVIEEDIT_LOCKAUDIO {
            get {
                return ResourceManager.GetString("IMAGESTORE_MOVIEEDIT_LOCKAUDIO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lock Key.
        /// </summary>
        public static string IMAGESTORE_MOVIEEDIT_LOCKKEY {
            get {
                return ResourceManager.GetString("IMAGESTORE_MOVIEEDIT_LOCKKEY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mark In.
        /// </summary>
        public static string IMAGESTORE_MOVIEEDIT_MARKIN {
            get {
                return ResourceManager.GetString("IMAGESTORE_MOVIEEDIT_MARKIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mark Out.
        /// </summary>
        public static string IMAGESTORE_MOVIEEDIT_MARKOUT {
            get {
                return ResourceManager.GetString("IMAGESTORE_MOVIEEDIT_MARKOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mark Thumbnail.
        /// </summary>
        public static string IMAGESTORE_MOVIEEDIT_MARKTHUMBNAIL {
            get {
                return ResourceManager.GetString("IMAGESTORE_MOVIEEDIT_MARKTHUMBNAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Image.
        /// </summary>
        public static string IMAGESTORE_MOVIEEDIT_NEWIMAGE {
            get {
                return ResourceManager.GetString("IMAGESTORE_MOVIEEDIT_NEWIMAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Replace Image.
        /// </summary>
        public static string IMAGESTORE_MOVIEEDIT_REPLACEIMAGE {
            get {
                return ResourceManager.GetString("IMAGESTORE_MOVIEEDIT_REPLACEIMAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Audio.
        /// </summary>
        public static string IMAGESTORE_MOVIEEDIT_USEAUDIO {
            get {
                return ResourceManager.GetString("IMAGESTORE_MOVIEEDIT_USEAUDIO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Key.
        /// </summary>
        public static string IMAGESTORE_MOVIEEDIT_USEKEY {
            get {
                return ResourceManager.GetString("IMAGESTORE_MOVIEEDIT_USEKEY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Video Fill.
        /// </summary>
        public static string IMAGESTORE_MOVIEEDIT_VIDEOFILL {
            get {
                return ResourceManager.GetString("IMAGESTORE_MOVIEEDIT_VIDEOFILL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Video Key.
        /// </summary>
        public static string IMAGESTORE_MOVIEEDIT_VIDEOKEY {
            get {
                return ResourceManager.GetString("IMAGESTORE_MOVIEEDIT_VIDEOKEY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK__A {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK__A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to B.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK__B {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK__B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add audio track [Create failed].
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_ADDAUDIOTRACKFAILED {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_ADDAUDIOTRACKFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Track.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_ADDINGTRACKTOSCRATCHCLIP {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_ADDINGTRACKTOSCRATCHCLIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add key track [Create failed].
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_ADDKEYTRACKFAILED {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_ADDKEYTRACKFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adjust Offsets.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_ADJUSTOFFSETS {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_ADJUSTOFFSETS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_ALL {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_ALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Audio.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_AUDIO {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_AUDIO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Audio_0.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_AUDIO_DUPLICATE0 {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_AUDIO_DUPLICATE0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Audio_0_1.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_AUDIO_DUPLICATE0_DUPLICATE1 {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_AUDIO_DUPLICATE0_DUPLICATE1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Audio Group.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_AUDIOGROUP {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_AUDIOGROUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Audio Mute.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_AUDIOMUTE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_AUDIOMUTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Audio Offset.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_AUDIOOFFSET {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_AUDIOOFFSET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Audio Offset.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_AUDIOOFFSET_DUPLICATE0 {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_AUDIOOFFSET_DUPLICATE0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Audio_Offset.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_AUDIOOFFSET1 {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_AUDIOOFFSET1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto Load.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_AUTOLOAD {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_AUTOLOAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto Start.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_AUTOSTART {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_AUTOSTART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aux Bus not configured.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_AUXBUSNOTCONFIGURED {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_AUXBUSNOTCONFIGURED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bot.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_BOT {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_BOT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bounce.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_BOUNCE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_BOUNCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bounce Out.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_BOUNCEDISABLE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_BOUNCEDISABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bounce In.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_BOUNCEENABLE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_BOUNCEENABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Build.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_BUILD {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_BUILD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Build_1.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_BUILD1 {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_BUILD1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Build Compression Type Video Format Different.  Please Try Again..
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_BUILDCOMPRESSIONTYPEVIDEOFORMATDIFF {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_BUILDCOMPRESSIONTYPEVIDEOFORMATDIFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cache remaining {0} MB [threshold {1} - offline {2}].
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CACHEREMAINING {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CACHEREMAINING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CANCEL {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CANCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Capture Movie.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CAPTUREMOVIE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CAPTUREMOVIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Capture Still.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CAPTURESTILL {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CAPTURESTILL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Case Sensitive.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CASESENSITIVE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CASESENSITIVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Clip.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CHANGECLIP {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CHANGECLIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change description.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CHANGEDESC {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CHANGEDESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clean Aperture.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CLEANAPERTURE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CLEANAPERTURE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clip Edit.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CLIPEDIT {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CLIPEDIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clip doesn&apos;t exist in Image Store.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CLIPNOTEXISTS {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CLIPNOTEXISTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clip Record.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CLIPRECORD {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CLIPRECORD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clip Record Edit.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CLIPRECORDEDIT {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CLIPRECORDEDIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clips.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CLIPS {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CLIPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CONFIRM {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm Crop.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CONFIRMCROP {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CONFIRMCROP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm Position.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CONFIRMPOSITION {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CONFIRMPOSITION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create failed LTC undefined.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CREATEFAILED {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CREATEFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create failed_0.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CREATEFAILED_DUPLICATE0 {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CREATEFAILED_DUPLICATE0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create join clip failed.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CREATEJOINCLIPFAILED {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CREATEJOINCLIPFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create subclip failed.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CREATESUBCLIPFAILED {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CREATESUBCLIPFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creating join clip....
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CREATINGJOINCLIP {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CREATINGJOINCLIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creating subclip....
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CREATINGSUBCLIP {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CREATINGSUBCLIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Crop.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CROP {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CROP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Crop Bottom.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CROPBOTTOM {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CROPBOTTOM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Crop Left.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CROPLEFT {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CROPLEFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Crop Right.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CROPRIGHT {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CROPRIGHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Crop Top.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CROPTOP {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CROPTOP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close-up 1.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CS1 {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CS1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close-up 2.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CS2 {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CS2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close-up 3.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CS3 {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CS3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close-up 4.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CS4 {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CS4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cue.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CUE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cue to Begin.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CUETOBEGIN {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CUETOBEGIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cue to In.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CUETOIN {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CUETOIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cue to Out.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CUETOOUT {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CUETOOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current folder.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CURRENTFOLDER {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CURRENTFOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cut.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CUT {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cut_1.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_CUT1 {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_CUT1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_DELETE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete failed. Clip might be protected..
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_DELETEFAILED {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_DELETEFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_EDIT {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_EDIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Type.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_EDITTYPE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_EDITTYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Eject failed: PGM/PVW involved.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_EJECTFAILED {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_EJECTFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter Image ID.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_ENTERIMAGEID {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_ENTERIMAGEID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter new bin name again.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_ENTERNEWBINNAMEAGAIN {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_ENTERNEWBINNAMEAGAIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter new clip again.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_ENTERNEWCLIPAGAIN {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_ENTERNEWCLIPAGAIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter new clip name.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_ENTERNEWCLIPNAMEAGAIN {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_ENTERNEWCLIPNAMEAGAIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter new clip name again.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_ENTERNEWCLIPNAMEAGAIN2 {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_ENTERNEWCLIPNAMEAGAIN2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fast Forward.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_FASTFORWARD {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_FASTFORWARD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Field 1.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_FIELD1 {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_FIELD1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Field 2.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_FIELD2 {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_FIELD2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Frame Mode.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_FRAME {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_FRAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Frames per rotation.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_FRAMESPERROTATION {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_FRAMESPERROTATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Freeze Mode.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_FREEZEMODE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_FREEZEMODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Go to.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_GOTO {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_GOTO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Go to image ID.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_GOTOID {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_GOTOID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Go to In.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_GOTOIN {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_GOTOIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Go to Out.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_GOTOOUT {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_GOTOOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Go to Clip Split.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_GOTOSPLIT {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_GOTOSPLIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grab.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_GRAB {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_GRAB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hold Sync.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_HOLDSYNC {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_HOLDSYNC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hold Sync Point.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_HOLDSYNCPOINT {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_HOLDSYNCPOINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Horizontal Position.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_HORIZONTALPOSITION {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_HORIZONTALPOSITION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input Audio Group.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_INPUTAUDIOGROUP {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_INPUTAUDIOGROUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input Source.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_INPUTSOURCE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_INPUTSOURCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mark time code must be within clip.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_INVALIDMARKTIMECODE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_INVALIDMARKTIMECODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to JOG clip.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_JOGCLIP {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_JOGCLIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Jog Movie.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_JOGMOVIE {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_JOGMOVIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Join.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_JOIN {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_JOIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Join_1.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_JOIN1 {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_JOIN1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Requested join clip created signal received about clip 0x{0} size {2} x {3}.
        /// </summary>
        public static string IMAGESTORE_PLAYBACK_JOINCLIPCREATED {
            get {
                return ResourceManager.GetString("IMAGESTORE_PLAYBACK_JOINCLIPCREATED", resourceCulture);
            }
        }
    }
}
