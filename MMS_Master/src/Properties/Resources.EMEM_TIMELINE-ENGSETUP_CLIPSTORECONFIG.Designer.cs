namespace MMS_Master.Properties {
    public partial class Resources {
        
	public static string EMEM_TIMELINE_PGMEMEM {
	  get {
	      return ResourceManager.GetString("EMEM_TIMELINE_PGMEMEM", resourceCulture);
	  }
	}
	
	public static string EMEM_TIMELINE_PGMPART {
	  get {
	      return ResourceManager.GetString("EMEM_TIMELINE_PGMPART", resourceCulture);
	  }
	}
	
	public static string EMEM_TIMELINE_PREVIOUS {
	  get {
	      return ResourceManager.GetString("EMEM_TIMELINE_PREVIOUS", resourceCulture);
	  }
	}
	
	public static string EMEM_TIMELINE_R {
	  get {
	      return ResourceManager.GetString("EMEM_TIMELINE_R", resourceCulture);
	  }
	}
	
	public static string EMEM_TIMELINE_REG {
	  get {
	      return ResourceManager.GetString("EMEM_TIMELINE_REG", resourceCulture);
	  }
	}
	
	public static string EMEM_TIMELINE_RESTOREWKBFR {
	  get {
	      return ResourceManager.GetString("EMEM_TIMELINE_RESTOREWKBFR", resourceCulture);
	  }
	}
	
	public static string EMEM_TIMELINE_RMEM {
	  get {
	      return ResourceManager.GetString("EMEM_TIMELINE_RMEM", resourceCulture);
	  }
	}
	
	public static string EMEM_TIMELINE_S {
	  get {
	      return ResourceManager.GetString("EMEM_TIMELINE_S", resourceCulture);
	  }
	}
	
	public static string EMEM_TIMELINE_SCROLLLIST {
	  get {
	      return ResourceManager.GetString("EMEM_TIMELINE_SCROLLLIST", resourceCulture);
	  }
	}
	
	public static string EMEM_TIMELINE_SETDEF {
	  get {
	      return ResourceManager.GetString("EMEM_TIMELINE_SETDEF", resourceCulture);
	  }
	}
	
	public static string EMEM_TIMELINE_SETTLSTART {
	  get {
	      return ResourceManager.GetString("EMEM_TIMELINE_SETTLSTART", resourceCulture);
	  }
	}
	
	public static string EMEM_TIMELINE_SHOWLEVELS {
	  get {
	      return ResourceManager.GetString("EMEM_TIMELINE_SHOWLEVELS", resourceCulture);
	  }
	}
	
	public static string EMEM_TIMELINE_SHOWSUBLEVELS {
	  get {
	      return ResourceManager.GetString("EMEM_TIMELINE_SHOWSUBLEVELS", resourceCulture);
	  }
	}
	
	public static string EMEM_TIMELINE_SHOWTIMELINES {
	  get {
	      return ResourceManager.GetString("EMEM_TIMELINE_SHOWTIMELINES", resourceCulture);
	  }
	}
	
	public static string EMEM_TIMELINE_TIMEALIGN {
	  get {
	      return ResourceManager.GetString("EMEM_TIMELINE_TIMEALIGN", resourceCulture);
	  }
	}
	
	public static string EMEM_TIMELINE_TRANSITION {
	  get {
	      return ResourceManager.GetString("EMEM_TIMELINE_TRANSITION", resourceCulture);
	  }
	}
	
	public static string EMEM_TIMELINE_U1U2 {
	  get {
	      return ResourceManager.GetString("EMEM_TIMELINE_U1U2", resourceCulture);
	  }
	}
	
	public static string EMEM_TIMELINE_UPDATELEVELS {
	  get {
	      return ResourceManager.GetString("EMEM_TIMELINE_UPDATELEVELS", resourceCulture);
	  }
	}
	
	public static string EMEM_TIMELINE_UPDATESUBLEVELS {
	  get {
	      return ResourceManager.GetString("EMEM_TIMELINE_UPDATESUBLEVELS", resourceCulture);
	  }
	}
	
	public static string EMEM_TIMELINE_WIPE {
	  get {
	      return ResourceManager.GetString("EMEM_TIMELINE_WIPE", resourceCulture);
	  }
	}
	
	public static string EMEM_TIMELINE_ZOOMIN {
	  get {
	      return ResourceManager.GetString("EMEM_TIMELINE_ZOOMIN", resourceCulture);
	  }
	}
	
	public static string EMEM_TIMELINE_ZOOMOUT {
	  get {
	      return ResourceManager.GetString("EMEM_TIMELINE_ZOOMOUT", resourceCulture);
	  }
	}
	
	public static string ENABLE_8_KEYER_LAYOUT {
	  get {
	      return ResourceManager.GetString("ENABLE_8_KEYER_LAYOUT", resourceCulture);
	  }
	}
	
	public static string ENG_PORTSDEVICES_S1 {
	  get {
	      return ResourceManager.GetString("ENG_PORTSDEVICES_S1", resourceCulture);
	  }
	}
	
	public static string ENG_PORTSDEVICES_S2 {
	  get {
	      return ResourceManager.GetString("ENG_PORTSDEVICES_S2", resourceCulture);
	  }
	}
	
	public static string ENG_PORTSDEVICES_S3 {
	  get {
	      return ResourceManager.GetString("ENG_PORTSDEVICES_S3", resourceCulture);
	  }
	}
	
	public static string ENG_PORTSDEVICES_S4 {
	  get {
	      return ResourceManager.GetString("ENG_PORTSDEVICES_S4", resourceCulture);
	  }
	}
	
	public static string ENG_SETUP_LOAD_WARNING {
	  get {
	      return ResourceManager.GetString("ENG_SETUP_LOAD_WARNING", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_ACQUIREALLIDPM {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_ACQUIREALLIDPM", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_ACQUIREALLINGROUP {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_ACQUIREALLINGROUP", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_ACQUIREALLSWITCHER {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_ACQUIREALLSWITCHER", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_ACQUIREDIDPMS {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_ACQUIREDIDPMS", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_ACQUIREIDPM {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_ACQUIREIDPM", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_ACQUIRERESOURCEMSG {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_ACQUIRERESOURCEMSG", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_ACQUIRERESOURCEWARNING {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_ACQUIRERESOURCEWARNING", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_ACQUIRESELECTED {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_ACQUIRESELECTED", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_ALLSOURCES {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_ALLSOURCES", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_AVAILABLE {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_AVAILABLE", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_AVAILABLEIDPMS {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_AVAILABLEIDPMS", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_BACKGROUNDGENERATORS {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_BACKGROUNDGENERATORS", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_BGEN {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_BGEN", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_BKGD {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_BKGD", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_BKGDGEN {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_BKGDGEN", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_CAMERACONTROL {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_CAMERACONTROL", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_CAMERACONTROLSACQUIRED {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_CAMERACONTROLSACQUIRED", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_CCU {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_CCU", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_CHANNELS {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_CHANNELS", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_CHANS {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_CHANS", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_COMPONENTSBACKGROUNDGENERATORS {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_COMPONENTSBACKGROUNDGENERATORS", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_COMPONENTSCAMERA {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_COMPONENTSCAMERA", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_COMPONENTSDPM {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_COMPONENTSDPM", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_COMPONENTSEXTDEVICES {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_COMPONENTSEXTDEVICES", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_COMPONENTSIMAGESTORES {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_COMPONENTSIMAGESTORES", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_COMPONENTSMES {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_COMPONENTSMES", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_COMPONENTSMESBKGD {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_COMPONENTSMESBKGD", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_COMPONENTSPBUSDEVICES {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_COMPONENTSPBUSDEVICES", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_COMPONENTSROUTERDESTINATIONS {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_COMPONENTSROUTERDESTINATIONS", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_CONTROLLER {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_CONTROLLER", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_CS {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_CS", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_DEV {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_DEV", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_DPMCHANNELS {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_DPMCHANNELS", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_DPMCHNS {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_DPMCHNS", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_EDPMBOARD {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_EDPMBOARD", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_EDPMCHANNEL {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_EDPMCHANNEL", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_EFFECTSSTORESVIEWERS {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_EFFECTSSTORESVIEWERS", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_EXTERNALDEVICES {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_EXTERNALDEVICES", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_EXTERNALDEVICES_DUPLICATE0 {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_EXTERNALDEVICES_DUPLICATE0", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_GB1 {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_GB1", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_GB2 {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_GB2", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_GB3 {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_GB3", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_GB4 {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_GB4", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_GB5 {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_GB5", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_GB6 {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_GB6", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_GB7 {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_GB7", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_GB8 {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_GB8", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_GEN {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_GEN", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_GPI {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_GPI", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_GPIOUTPUT {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_GPIOUTPUT", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_IDPMCHANNEL {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_IDPMCHANNEL", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_IDPMCHNS {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_IDPMCHNS", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_IDPMEDPMCHANNELS {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_IDPMEDPMCHANNELS", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_IMAGE {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_IMAGE", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_IMAGESTORE1_2 {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_IMAGESTORE1-2", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_IMAGESTORE3_4 {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_IMAGESTORE3-4", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_IMAGESTORE5_6 {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_IMAGESTORE5-6", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_IMAGESTORES {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_IMAGESTORES", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_IOXBOARD {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_IOXBOARD", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_IS {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_IS", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_ISMEMORY {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_ISMEMORY", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_LOGICAL {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_LOGICAL", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_LOGICALRESOURCES {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_LOGICALRESOURCES", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_ME50 {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_ME50", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_MEA {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_MEA", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_MEB {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_MEB", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_MEBOARD {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_MEBOARD", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_MEC {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_MEC", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_MED {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_MED", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_MES {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_MES", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_MESBKGD {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_MESBKGD", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_MULTIVIEWERS {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_MULTIVIEWERS", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_NOTLICENSED {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_NOTLICENSED", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_NOTPRESENT {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_NOTPRESENT", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_PBUS {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_PBUS", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_PBUSCONTROL {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_PBUSCONTROL", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_PBUSDEVICES {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_PBUSDEVICES", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_PGMPST {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_PGMPST", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_PHYSICAL {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_PHYSICAL", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_PHYSICALRESOURCES {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_PHYSICALRESOURCES", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_RELEASE {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_RELEASE", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_RELEASEALLBKGDGEN {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_RELEASEALLBKGDGEN", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_RELEASEALLCAMERAS {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_RELEASEALLCAMERAS", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_RELEASEALLCLIPSTORE {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_RELEASEALLCLIPSTORE", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_RELEASEALLEXTDEV {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_RELEASEALLEXTDEV", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_RELEASEALLIDPM {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_RELEASEALLIDPM", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_RELEASEALLIMAGESTORE {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_RELEASEALLIMAGESTORE", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_RELEASEALLINGROUP {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_RELEASEALLINGROUP", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_RELEASEALLMES {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_RELEASEALLMES", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_RELEASEALLPBUS {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_RELEASEALLPBUS", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_RELEASEALLROUTERDEST {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_RELEASEALLROUTERDEST", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_RELEASEALLSWITCHER {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_RELEASEALLSWITCHER", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_RELEASEALLSWITCHERWARNING {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_RELEASEALLSWITCHERWARNING", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_RELEASEALLWARNING {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_RELEASEALLWARNING", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_RELEASEEDPM {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_RELEASEEDPM", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_RELEASEIDPM {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_RELEASEIDPM", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_RELEASESELECTED {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_RELEASESELECTED", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_RELEASESELECTED_DUPLICATE0 {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_RELEASESELECTED_DUPLICATE0", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_RELEASESUITECACHE {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_RELEASESUITECACHE", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_RELEASEWARNING {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_RELEASEWARNING", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_ROUTER {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_ROUTER", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_ROUTERDEST {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_ROUTERDEST", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_ROUTERDESTINATIONS {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_ROUTERDESTINATIONS", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_ROUTERDESTINATIONSACQUIRED {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_ROUTERDESTINATIONSACQUIRED", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_SELECTOTHERMENU {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_SELECTOTHERMENU", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_SSINPUT {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_SSINPUT", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_STORE1_2 {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_STORE1-2", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_STORE3_4 {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_STORE3-4", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_STORE5_6 {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_STORE5-6", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_SUITE1CACHE {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_SUITE1CACHE", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_SUITE2CACHE {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_SUITE2CACHE", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_SUITELOGGEDIN {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_SUITELOGGEDIN", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_ACQUIRE_UNITS {
	  get {
	      return ResourceManager.GetString("ENGSETUP_ACQUIRE_UNITS", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_CLIPSTORECONFIG_ANCILLARYLTC {
	  get {
	      return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_ANCILLARYLTC", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_CLIPSTORECONFIG_ANCILLARYVITC {
	  get {
	      return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_ANCILLARYVITC", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_CLIPSTORECONFIG_ANCVITCORLTC {
	  get {
	      return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_ANCVITCORLTC", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_CLIPSTORECONFIG_ASPECTRATIO {
	  get {
	      return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_ASPECTRATIO", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_CLIPSTORECONFIG_ASPECTRATIOCONVERSIONMODE {
	  get {
	      return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_ASPECTRATIOCONVERSIONMODE", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_CLIPSTORECONFIG_AVCINTRA {
	  get {
	      return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_AVCINTRA", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_CLIPSTORECONFIG_BAR {
	  get {
	      return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_BAR", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_CLIPSTORECONFIG_BARSANDTONE {
	  get {
	      return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_BARSANDTONE", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_CLIPSTORECONFIG_CLIPSTORECONFIG {
	  get {
	      return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_CLIPSTORECONFIG", resourceCulture);
	  }
	}
	
	public static string ENGSETUP_CLIPSTORECONFIG_CLIPSTOREGLOBALRECORDSETUP {
	  get {
	      return ResourceManager.GetString("ENGSETUP_CLIPSTORECONFIG_CLIPSTOREGLOBALRECORDSETUP", resourceCulture);
	  }
	}
    }
}
