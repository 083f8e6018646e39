/*
 * Holds one licensed option report as a flat set of properties, each reading and writing its own
 * private field with no computation, checks or links between fields. The fields fall into five
 * groups: the common handle, status and size header; the authorisation code type and status; a
 * days-to-expire count; many byte enable flags and Int16 counts and sizes; and identifying
 * strings. Several property names differ from their backing field names, so a search by field name
 * needs care. A new instance reads 0 for every number and null for every string until each is set.
 */
using System;

namespace CplClient
{
    /// <summary>
    /// Licensed option state as it is reported; every field is stored exactly as assigned.
    /// </summary>
    public class SoftwareOptItemMis
    {
        private UInt32 m_itemHandle;
        /// <summary>
        /// Named NewDataHandle here, where several other items use NextItemHandle.
        /// </summary>
        private UInt32 m_newDataHandle;
        /// <summary>
        /// ItemStatus and ItemSize are UInt16, so each holds 0 to 65535.
        /// </summary>
        private UInt16 m_itemStatus;
        private UInt16 m_itemSize;
        /// <summary>
        /// AuthCodeType, AuthCodeStatus and Maintenance are raw bytes. No set of allowed codes is
        /// defined here, so any value from 0 to 255 is kept.
        /// </summary>
        private byte m_authCodeType;
        private byte m_authCodeStatus;
        private byte m_maintenance;
        /// <summary>
        /// Signed, so zero or a negative count of days can be stored as is.
        /// </summary>
        private Int32 m_daysToExpire;
        /// <summary>
        /// The option flags are bytes, so any value from 0 to 255 can be held.
        /// </summary>
        private byte m_BETA_OK;
        /// <summary>
        /// Each flag below is independent. For example, NetCentral can hold 1 while AMProtocol
        /// holds 0, and no flag turns another on or off.
        /// </summary>
        private byte m_netCentral;
        private byte m_AM_Protocol;
        private byte m_SNMPEnabled;
        private byte m_wchEnabled;
        private byte m_doubleTakeEnabled;
        private byte m_ddRGBColor;
        /// <summary>
        /// IsMe50Enabled and IsME90Enabled read separate fields, so both can be set at once.
        /// </summary>
        private byte m_me50val;
        private byte m_chromaKeyEnabled;
        private byte m_wchiDPMEnabled;
        private byte m_cameraIntegration;
        private byte m_softPanelEnable;
        private byte m_KAYN40Enable;
        /// <summary>
        /// Counts are signed Int16 values, so a negative count can be stored, and the largest is
        /// 32767.
        /// </summary>
        private Int16 m_iDPMChannels;
        /// <summary>
        /// These counts are independent of the flags near them. For instance, ChromaKeyCount can be
        /// 4 while ChromaKeyEnabled is 0.
        /// </summary>
        private Int16 m_setDefOutputs;
        private Int16 m_matchDefPairs;
        /// <summary>
        /// ImageStoreSizeGB is an Int16, so the largest size it can hold is 32767. An unchecked
        /// cast from a larger int wraps, so 40000 becomes -25536.
        /// </summary>
        private Int16 m_imageStoreSize;
        private Int16 m_fullMEs; 
        private Int16 m_chromaKeyCount;
        private Int16 m_clipStoreInputs;
        /// <summary>
        /// These byte fields sit between the Int16 counts, but they are flags with the same 0 to
        /// 255 range as the earlier ones.
        /// </summary>
        private byte m_ethernetTally;
        private byte m_resizerEnabled;
        private byte m_imageStoreClipsEnabled;
        private byte m_me90Enabled;
        private byte m_HD_3G_1080p;
        /// <summary>
        /// NumScalers and NumMultiviewers are Int16 counts like the ones above, while the byte
        /// fields between them hold at most 255.
        /// </summary>
        private Int16 m_numScalers;
        /// <summary>
        /// NumOfeDPMAllowed is a byte, so it can hold at most 255, unlike the Int16 counts around
        /// it.
        /// </summary>
        private byte m_wchEMEM;
        /// <summary>
        /// MuViewerEnabled and MeViewerEnabled are separate flags, independent of the
        /// NumMultiviewers count that follows them.
        /// </summary>
        private byte m_muViewer;
        private byte m_meViewer;
        private Int16 m_numMultiviewers;
        /// <summary>
        /// The date and code strings stay null until they are set, and nothing parses them here.
        /// </summary>
        private string m_systemID;
        /// <summary>
        /// Authcode is kept as a plain string reference for the life of the object, with no masking
        /// when it is read.
        /// </summary>
        private string m_authcode;
        /// <summary>
        /// StartDate and ExpiryDate are not tied to DaysToExpire. Setting one leaves the others
        /// unchanged, so they can disagree.
        /// </summary>
        private string m_startDate;
        private string m_expiryDate;
        /// <summary>
        /// VersionNo is stored as text, so comparing two versions as strings orders "10" before
        /// "9".
        /// </summary>
        private string m_versionNo;

        public UInt32 ItemHandle
        {
            get { return m_itemHandle; }
            set { m_itemHandle = value; }
        }
        public UInt32 NewDataHandle
        {
            get { return m_newDataHandle; }
            set { m_newDataHandle = value; }
        }
        public UInt16 ItemStatus
        {
            get { return m_itemStatus; }
            set { m_itemStatus = value; }
        }
        public UInt16 ItemSize
        {
            get { return m_itemSize; }
            set { m_itemSize = value; }
        }
        public byte AuthCodeType
        {
            get { return m_authCodeType; }
            set { m_authCodeType = value; }
        }
        public byte AuthCodeStatus
        {
            get { return m_authCodeStatus; }
            set { m_authCodeStatus = value; }
        }
        public byte Maintenance
        {
            get { return m_maintenance; }
            set { m_maintenance = value; }
        }
        /// <summary>
        /// DaysToExpire is not recomputed from ExpiryDate; it changes only when it is assigned.
        /// </summary>
        public Int32 DaysToExpire
        {
            get { return m_daysToExpire; }
            set { m_daysToExpire = value; }
        }
        public byte BetaOk
        {
            get { return m_BETA_OK; }
            set { m_BETA_OK = value; }
        }
        public byte NetCentral
        {
            get { return m_netCentral; }
            set { m_netCentral = value; }
        }
        public byte AMProtocol
        {
            get { return m_AM_Protocol; }
            set { m_AM_Protocol = value; }
        }
        public byte SNMPEnabled
        {
            get { return m_SNMPEnabled; }
            set { m_SNMPEnabled = value; }
        }
        /// <summary>
        /// Reads and writes the m_wchEnabled field.
        /// </summary>
        public byte FlexiKeyEnabled
        {
            get { return m_wchEnabled; }
            set { m_wchEnabled = value; }
        }
        public byte DoubleTakeEnabled
        {
            get { return m_doubleTakeEnabled; }
            set { m_doubleTakeEnabled = value; }
        }
        public byte RGBColor
        {
            get { return m_ddRGBColor; }
            set { m_ddRGBColor = value; }
        }
        public byte IsMe50Enabled
        {
            get { return m_me50val; }
            set { m_me50val = value; }
        }
        public byte ChromaKeyEnabled
        {
            get { return m_chromaKeyEnabled; }
            set { m_chromaKeyEnabled = value; }
        }
        /// <summary>
        /// Reads and writes the m_wchiDPMEnabled field.
        /// </summary>
        public byte IseDPMEnabled
        {
            get { return m_wchiDPMEnabled; }
            set { m_wchiDPMEnabled = value; }
        }
        public byte CameraIntegrationEnable
        {
            get { return m_cameraIntegration; }
            set { m_cameraIntegration = value; }
        }
        public byte SoftPanelEnabled
        {
            get { return m_softPanelEnable; }
            set { m_softPanelEnable = value; }
        }
        public byte Kayn40Enabled
        {
            get { return m_KAYN40Enable; }
            set { m_KAYN40Enable = value; }
        }
        /// <summary>
        /// NumOfiDPMChannels is separate from IseDPMEnabled and NumOfeDPMAllowed, since each of
        /// these properties reads only its own field.
        /// </summary>
        public Int16 NumOfiDPMChannels
        {
            get { return m_iDPMChannels; }
            set { m_iDPMChannels = value; }
        }
        public Int16 NumOfSetDefOutputs
        {
            get { return m_setDefOutputs; }
            set { m_setDefOutputs = value; }
        }
        public Int16 NumOfMatchDefPairs
        {
            get { return m_matchDefPairs; }
            set { m_matchDefPairs = value; }
        }
        public Int16 ImageStoreSizeGB
        {
            get { return m_imageStoreSize; }
            set { m_imageStoreSize = value; }
        }
        /// <summary>
        /// NumOfFullMEsAllowed is not linked to IsMe50Enabled or IsME90Enabled; each is assigned on
        /// its own.
        /// </summary>
        public Int16 NumOfFullMEsAllowed
        {
            get { return m_fullMEs; }
            set { m_fullMEs = value; }
        }
        public Int16 ChromaKeyCount
        {
            get { return m_chromaKeyCount; }
            set { m_chromaKeyCount = value; }
        }
        public Int16 NumClipStoreInputs
        {
            get { return m_clipStoreInputs; }
            set { m_clipStoreInputs = value; }
        }
        public byte EthernetTallyEnabled
        {
            get { return m_ethernetTally; }
            set { m_ethernetTally = value; }
        }
        public byte ResizerEnabled
        {
            get { return m_resizerEnabled; }
            set { m_resizerEnabled = value; }
        }
        public byte ImageStoreClipsEnabled
        {
            get { return m_imageStoreClipsEnabled; }
            set { m_imageStoreClipsEnabled = value; }
        }
        public byte IsME90Enabled
        {
            get { return m_me90Enabled; }
            set { m_me90Enabled = value; }
        }
        public byte HD3G_1080pEnabled
        {
            get { return m_HD_3G_1080p; }
            set { m_HD_3G_1080p = value; }
        }
        public Int16 NumScalers
        {
            get { return m_numScalers; }
            set { m_numScalers = value; }
        }
        /// <summary>
        /// Reads and writes the m_wchEMEM field.
        /// </summary>
        public byte NumOfeDPMAllowed
        {
            get { return m_wchEMEM; }
            set { m_wchEMEM = value; }
        }
        public byte MuViewerEnabled
        {
            get { return m_muViewer; }
            set { m_muViewer = value; }
        }
        public byte MeViewerEnabled
        {
            get { return m_meViewer; }
            set { m_meViewer = value; }
        }
        public Int16 NumMultiviewers
        {
            get { return m_numMultiviewers; }
            set { m_numMultiviewers = value; }
        }
        /// <summary>
        /// SystemID is stored and returned as the same reference, with no trimming or case change.
        /// </summary>
        public String SystemID
        {
            get { return m_systemID; }
            set { m_systemID = value; }
        }
        public String Authcode
        {
            get { return m_authcode; }
            set { m_authcode = value; }
        }
        public String StartDate
        {
            get { return m_startDate; }
            set { m_startDate = value; }
        }
        public String ExpiryDate
        {
            get { return m_expiryDate; }
            set { m_expiryDate = value; }
        }
        public String VersionNo
        {
            get { return m_versionNo; }
            set { m_versionNo = value; }
        }
    }
}
