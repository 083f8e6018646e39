/*
 * Declares the contracts for a sync panel: a sync rate and a frame status that can be refreshed
 * through Update, a video input that can be checked, and a sequence of sync records.
 */
using System;
using System.Collections.Generic;

namespace MMS_Master.ViewModels.EngSetup.VideoSettings
{
    public interface ISyncPanel
    {
        ISyncRateModel SyncRateField { get; }
        IVideoInput VideoInput { get; }
        IFrameStatusModel FrameStatus { get; }
        IEnumerable<SynRecModel> SyncList { get; }
    }

    public interface IVideoInput
    {
        void UpdateValue();
        /// <summary>
        /// Returns a name for the given video input number.
        /// </summary>
        string GetEngNameFromVideoInput(int videoInput);
        bool IsChecked { get; set; }
        int Index { get; }
    }

    public interface ISyncRateModel
    {
        void Update();
    }

    public interface IFrameStatusModel
    {
        void Update();
    }
}
