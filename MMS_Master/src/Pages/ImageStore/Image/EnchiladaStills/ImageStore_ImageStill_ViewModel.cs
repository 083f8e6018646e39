namespace MMS_Master.Pages.ImageStore.Image.EnchiladaStills
{
    /// <summary>
    /// The stills tab: its own image store view and the still features (record elements, audio
    /// mute, video/key mode).
    /// </summary>
    public class ImageStore_ImageStill_ViewModel : ClipStoreBaseAreaViewModel
    {
        public ImageStore_ImageStill_ViewModel()
        {
            ImageStoreView = new ImageStore_ViewModel();
            RecordElementEditor = new RecordElementEditor(this);
            AudioMute = new AudioMuteModel(this);
            VKVV = new VKVVModel(this);
        }

        public override string Name
        {
            get { return "Stills"; }
        }

        public override ImageStoreArea AreaType
        {
            get { return ImageStoreArea.EnchiladaStills; }
        }

        public RecordElementEditor RecordElementEditor { get; private set; }
        public AudioMuteModel AudioMute { get; private set; }
        public VKVVModel VKVV { get; private set; }

        /// <summary>
        /// Re-reads what the selected input records and the still features of the output.
        /// </summary>
        public void UpdateRecordElement()
        {
            ImageStoreView.UpdateRecordElement();
            RecordElementEditor.Key.UpdateValue();
            RecordElementEditor.Keep.UpdateValue();
            RecordElementEditor.Video.UpdateValue();
            RecordElementEditor.ShowEE.UpdateValue();
            AudioMute.UpdateValue();
            VKVV.UpdateValue();
        }
    }
}
