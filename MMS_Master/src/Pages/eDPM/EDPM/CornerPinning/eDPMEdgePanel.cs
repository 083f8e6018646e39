/*
 * Groups three checkbox models and two parameter-group models, all built on the same parent view
 * model, and refreshes them together. When the parent reports a change to "MasterKey", Update runs
 * the parameter groups first and then the checkboxes. eDPMEdgeParamModel also subscribes to the
 * parent itself, so on a MasterKey change it receives Update through its own handler as well as
 * through this panel.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using UIShared.ViewModel;

    namespace MMS_Master.Pages.eDPM.EDPM.CornerPinning
    {
        public class eDPMEdgePanel : ModelBase
        {

            /// <summary>
            /// Shared with every child model; it supplies the MasterKey state the children read
            /// from.
            /// </summary>
            private eDPMCornerPinning_ViewModel parent;

            private Visibility edgeVisibility;

            public Visibility EdgeVisibility
            {
                get { return edgeVisibility; }
                set { if (edgeVisibility != value) { edgeVisibility = value; OnPropertyChanged("EdgeVisibility"); } }
            }

            public List<eDPMChkBoxBaseModel> CornerList
            {
                get;
                private set;
            }

            public List<eDPMParamGroupBaseModel> EdgeList
            {
                get;
                private set;
            }

            public eDPMEdgePanel(eDPMCornerPinning_ViewModel parent)
            {
                this.parent = parent;

                CornerList = new List<eDPMChkBoxBaseModel>()
                {
                    new eDPMEdgePinningModel(parent),
                    new eDPMEdgeViewThruModel(parent),
                    new eDPMEdgeCropModel(parent)
                };

                EdgeList = new List<eDPMParamGroupBaseModel>()
                {
                    new eDPMViewThruParamModel(parent),
                    new eDPMEdgeParamModel(parent),
                };

                // Any other property name is ignored here. The children handle MasterParam
                // themselves.
                this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
            }

            private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
            {

                if (e.PropertyName.Equals("MasterKey"))
                {
                    Update();
                }
            }

            public void Update()
            {
                // Parameter groups refresh before the checkbox models. Both lists are fixed at
                // construction, so the set of models refreshed never changes.
                foreach (eDPMParamGroupBaseModel model in this.EdgeList)
                {
                    model.Update();
                }
                foreach (eDPMChkBoxBaseModel model in this.CornerList)
                {
                    model.Update();
                }
            }
        }
    }
