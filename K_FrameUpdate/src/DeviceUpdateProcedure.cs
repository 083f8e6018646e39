/*
 * DeviceUpdateProcedure.cs specifies all Devices and their update methodologies.
 * Is used to key the proper update procedure given a specific device that will be
 * updated.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CsNetworkDeviceAgent;
using K_FrameUpdate.Jobs;
using K_FrameUpdate.Jobs.JobDescriptions;

using LogNut;

namespace K_FrameUpdate
{
    /// <summary>
    /// One update procedure per device class. Its job descriptions are expanded per device into a
    /// single job list, ordered by phase and then by size.
    /// </summary>
    public class DeviceUpdateProcedure: IEnumerateJobs
    {
        public EClassId _classId { get; private set; }

        // all list of Job Description objects, knows how to enumerate BaseJobs' that will
        // perform the task
        public List<IEnumerateJobs> JobDescriptions { get; set; }

        public DeviceUpdateProcedure(EClassId classId) 
        {
            _classId = classId;
            JobDescriptions = new List<IEnumerateJobs>();
        }
      
        /// <summary>
        /// Returns null as soon as any description yields no jobs, so the device gets no jobs at
        /// all rather than a partial update. Otherwise the jobs from all descriptions are merged
        /// and put in run order by BaseJob.Reorder.
        /// </summary>
        public IEnumerable<BaseJob> EnumerateJobs(DeviceProperties prop, Action<BaseJob> enqueueResult)
        {
            IEnumerable<BaseJob> masterList = new List<BaseJob>();

            foreach (IEnumerateJobs jobDesc in this.JobDescriptions)
            {
                var enumList = jobDesc.EnumerateJobs(prop, enqueueResult);

                if (enumList.Count() == 0)
                    return null;

                masterList = masterList.Concat(enumList);
            }

            return BaseJob.Reorder(masterList);
        }

        /// <summary>
        /// Built once when the type is first used. Dictionary.Add throws on a repeated key, so each
        /// EClassId may appear only once in KnownModels.
        /// </summary>
        static private Dictionary<EClassId, DeviceUpdateProcedure> _modelDict = InitKnownModels();

        /// <summary>
        /// Returns null for a class id with no known procedure, so callers must handle null.
        /// </summary>
        static public DeviceUpdateProcedure GetModel(DeviceProperties props)
        {
            DeviceUpdateProcedure model = null;

            if (!_modelDict.TryGetValue(props.ClassId, out model))
            {
                // the device is of a type we do not know how to update
                LogManager.LogError(String.Format("Can't find a directory Model for the selected device: {0}", props));
            }

            return model;
        }

        static Dictionary<EClassId, DeviceUpdateProcedure> InitKnownModels()
        {
            Dictionary<EClassId, DeviceUpdateProcedure> models = new Dictionary<EClassId, DeviceUpdateProcedure>();

            foreach (DeviceUpdateProcedure model in DeviceUpdateProcedureDefinitions.KnownModels) {
                models.Add(model._classId, model);
            }

            return models;
        }

        public void Add(IEnumerateJobs jobDesc)
        {
            this.JobDescriptions.Add(jobDesc);
        }
    }
}
