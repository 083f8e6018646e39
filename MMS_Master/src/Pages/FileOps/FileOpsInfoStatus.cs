/*
 * Turns a file operation's type, step, status and register range into localized display text and
 * pushes it to the main window model. Each text comes from LocalizationMgr by a fixed XPath key,
 * and cases with no key return an empty string. UpdateMessageWindow and UpdateStaticMessageWindow
 * join the operation, file type, file name and status texts as "operation: type: name: status". On
 * Error or Exception they also write the text to the trace, and the static variant logs it as
 * well. FileOpsInfoStatus itself only carries the five values these methods read.
 */
using System;
using System.Linq;
using System.Text;
using System.Diagnostics;                // EventLogEntryType

using LogNut;                            // for local logging
using MMS_Master.Localization;           // for LocalizationMgr

namespace MMS_Master.Pages.FileOps
{
    #region File Operation Structure
    /// <summary>
    /// Instances feed UpdateMessageWindow and UpdateStaticMessageWindow. The display helpers are
    /// static and take plain values, so they can be called without an instance.
    /// </summary>
    public class FileOpsInfoStatus
    {
        #region Variable
        public string FileName;
        public SharedEnums.eFileTypes FileTypes;
        public E_FileOpsOperation Operation;
        public E_FileOpsStatus Status;
        /// <summary>
        /// Extra text read by GetDisplayStatus: the name of the item being transferred or deleted,
        /// for in-progress transfer and delete steps.
        /// </summary>
        public string Remark;
        #endregion Variable

        #region Constructor
        /// <summary>
        /// Leaves every field at its default: null strings and the zero value of each enum.
        /// </summary>
        public FileOpsInfoStatus()
        {
        }

        public FileOpsInfoStatus(string fileName,
                            SharedEnums.eFileTypes fileType,
                            E_FileOpsOperation operation,
                            E_FileOpsStatus status,
                            string remark)
        {
            FileName = fileName;
            FileTypes = fileType;
            Operation = operation;
            this.Status = status;
            Remark = remark;
        }
        #endregion Constructor

        #region GetDisplayFile
        /// <summary>Get the Display Type
        /// </summary>
        /// <param name="fileTypes">the file type</param>
        /// <returns>the Display Type </returns>
        public static string GetDisplayFileType(SharedEnums.eFileTypes fileTypes)
        {
            // The key read does not always match the enum name. TALLY reads ShowFiles/Macros,
            // MAC_PAS reads ShowFiles/R-MEM, and BUTTON_LIST reads a key under Devices/EventList.
            // Check the key, not the case label, before changing one.
            switch (fileTypes)
            {
                case SharedEnums.eFileTypes.EngSetup:
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/EngSetup").InnerText;
                case SharedEnums.eFileTypes.Prefs:
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/SuitePrefs").InnerText;
                case SharedEnums.eFileTypes.PanelPrefs:
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/PanelPrefs").InnerText;
                case SharedEnums.eFileTypes.R_MEM:
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/SourceMemory").InnerText;
                case SharedEnums.eFileTypes.EMEM:
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/Emem").InnerText;
                case SharedEnums.eFileTypes.TALLY:
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/Macros").InnerText;
                case SharedEnums.eFileTypes.MAC_PAS:
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/R-MEM").InnerText;
                case SharedEnums.eFileTypes.CUE_NAME:
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/Cues").InnerText;
                case SharedEnums.eFileTypes.PMEM:
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/PanelMemory").InnerText;
                case SharedEnums.eFileTypes.SWI_CONFIG:
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/eDPM").InnerText;
                case SharedEnums.eFileTypes.SOURCE_RULES:
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/SourceRules").InnerText;
                case SharedEnums.eFileTypes.SOURCE_TABLE:
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/SourceTable").InnerText;
                case SharedEnums.eFileTypes.BUTTON_LIST:
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Devices/EventList/EventList").InnerText;
                // These types, and any value not listed, have no label and fall through to the
                // empty string.
                case SharedEnums.eFileTypes.CMEM:
                case SharedEnums.eFileTypes.SMEM:
                case SharedEnums.eFileTypes.LOGIN:
                case SharedEnums.eFileTypes.FONT:
                case SharedEnums.eFileTypes.FOLDER:
                case SharedEnums.eFileTypes.SRECORD:
                case SharedEnums.eFileTypes.DMEM:
                case SharedEnums.eFileTypes.GPIO_CONFIG:
                    break;
            }
            return String.Empty;
        }

        #endregion GetDisplayFile

        #region GetDisplayStatus
        /// <summary>
        /// Get the display message for input parameters that shows in the message window
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="status"></param>
        /// <param name="remark"></param>
        /// <returns></returns>
        public static string GetDisplayStatus(E_FileOpsOperation operation, E_FileOpsStatus status, string remark)
        {
              // construct a message and put it on the message window
            string message = string.Empty;

            // Operations are tested in groups in this order, and the first matching group decides.
            // Inside it a status switch picks the text, and the message stays empty when no case
            // matches. Send commands get the same waiting text whatever their status or remark.
            if (operation == E_FileOpsOperation.SendLoadCommand || operation == E_FileOpsOperation.SendSaveCommand)
            {
                message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/WaitingResponseFromFrame").InnerText;;
            }
            else if (operation == E_FileOpsOperation.InitializingTempBeforeLoad || operation == E_FileOpsOperation.InitializingTempBeforeSave)
            {
                // Initialize steps name the fixed folder MMSTemp rather than the remark. A status
                // not listed here, such as Successful or Waiting, leaves the message empty.
                switch (status)
                {
                    case E_FileOpsStatus.InProgress:
                        message = String.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Initializing").InnerText + " {0}", "MMSTemp");
                        break;
                    case E_FileOpsStatus.Error:
                    case E_FileOpsStatus.Exception:
                        // Error and Exception give the same text: the Initialize word, " MMSTemp
                        // ", then the ExitedwithError text appended directly after it.
                        message = String.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Initialize").InnerText + " {0} ", "MMSTemp");
                        message += LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/ExitedwithError").InnerText;
                        break;
                    case E_FileOpsStatus.Aborted:
                        message = String.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Initialize").InnerText + " {0} ", "MMSTemp");
                        message += LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/WasAborted").InnerText;
                        break;
                }
            }
            else if (operation == E_FileOpsOperation.TransferringBeforeLoad || operation == E_FileOpsOperation.TransferringAfterSave)
            {
                // Example: TransferringBeforeLoad with InProgress and remark "a.dat" gives the
                // Transferring text followed by " a.dat". Waiting is not handled here and yields
                // an empty message.
                switch (status)
                {
                    case E_FileOpsStatus.InProgress:
                        message = String.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Transferring").InnerText + " {0}", remark);
                        break;
                    case E_FileOpsStatus.Error:
                    case E_FileOpsStatus.Exception:
                        message = String.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/TransferFile").InnerText + " ");
                        message += LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/ExitedwithError").InnerText;
                        break;
                    case E_FileOpsStatus.Aborted:
                        message = String.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/TransferFile").InnerText + " ");
                        message += LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/WasAborted").InnerText;
                        break;
                    case E_FileOpsStatus.Successful:
                        // A successful transfer shows only the completion text; the remark is not
                        // used.
                        message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/CompletedSuccessfully").InnerText;
                        break;
                }
            }
            else if (operation == E_FileOpsOperation.DeletingRegBeforeSave)
            {
                // Deletion has no Successful or Waiting case, so those statuses show an empty
                // status text.
                switch (status)
                {
                    case E_FileOpsStatus.InProgress:
                        message = String.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Deleting").InnerText + " {0}", remark);
                        break;
                    case E_FileOpsStatus.Error:
                    case E_FileOpsStatus.Exception:
                        message = String.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/DeleteReg").InnerText + " ");
                        message += LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/ExitedwithError").InnerText;
                        break;
                    case E_FileOpsStatus.Aborted:
                        message = String.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/DeleteReg").InnerText + " ");
                        message += LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/WasAborted").InnerText;
                        break;
                }
            }
            else
            {
                // Covers Loading, Saving, Cancel and the cancelled operations. Here the status
                // alone picks the text and the remark is ignored.
                switch (status)
                {
                    case E_FileOpsStatus.InProgress:
                    case E_FileOpsStatus.Waiting:
                        message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/Started").InnerText;
                        break;
                    case E_FileOpsStatus.Successful:
                        message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/CompletedSuccessfully").InnerText;
                        break;
                    case E_FileOpsStatus.Error:
                    case E_FileOpsStatus.Exception:
                        message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/ExitedwithError").InnerText;
                        break;
                    case E_FileOpsStatus.Aborted:
                        message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/WasAborted").InnerText;
                        break;
                }
            }

            return message;
        }
        #endregion GetDisplayStatus

        #region Getting Localized Text for Popup File Browsers
        /// <summary> This method returns a localized status for the popup file browsers
        /// </summary>
        /// <param name="status">The status of the job</param>
        /// <param name="operation">The operation</param>
        public static string GetPanelDisplayStatus(E_FileOpsStatus status, E_FileOpsOperation operation)
        {
            // Confirmation is shown with the same Error text as Error and Exception.
            switch (status)
            {
                case E_FileOpsStatus.Waiting:
                    // Waiting maps to one text for every operation.
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/Waiting").InnerText;
                case E_FileOpsStatus.InProgress:
                    // Only load and save steps have in-progress text. Cancel and any other
                    // operation break out and return an empty string.
                    switch (operation)
                    {
                        case E_FileOpsOperation.SendLoadCommand:
                        case E_FileOpsOperation.InitializingTempBeforeLoad:
                        case E_FileOpsOperation.Loading:
                        case E_FileOpsOperation.TransferringBeforeLoad:
                        case E_FileOpsOperation.CancelledLoad:
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/Loading").InnerText;
                        case E_FileOpsOperation.SendSaveCommand:
                        case E_FileOpsOperation.InitializingTempBeforeSave:
                        case E_FileOpsOperation.DeletingRegBeforeSave:
                        case E_FileOpsOperation.Saving:
                        case E_FileOpsOperation.TransferringAfterSave:
                        case E_FileOpsOperation.CancelledSave:
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/Saving").InnerText;
                        default:
                            break;
                    }
                    break;
                case E_FileOpsStatus.Successful:
                    // Successful reads the Finished key here, while the message window uses
                    // CompletedSuccessfully.
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/Finished").InnerText;
                case E_FileOpsStatus.Error:
                case E_FileOpsStatus.Exception:
                case E_FileOpsStatus.Confirmation:
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/Error").InnerText;
                case E_FileOpsStatus.Aborted:
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/Cancelled").InnerText;
                default:
                    break;
            }

            return String.Empty;
        }

        /// <summary>
        /// This method returns a localized string to use for display on the panel browsers.
        /// </summary>
        /// <param name="operation"></param>
        /// <returns></returns>
        public static string GetDisplayOperation(E_FileOpsOperation operation)
        {
            // CancelledLoad counts as Loading here, while CancelledSave is not listed and returns
            // an empty string. GetPanelDisplayStatus, by contrast, maps both under InProgress.
            switch (operation)
            {
                case E_FileOpsOperation.SendLoadCommand:
                case E_FileOpsOperation.InitializingTempBeforeLoad:
                case E_FileOpsOperation.Loading:
                case E_FileOpsOperation.TransferringBeforeLoad:
                case E_FileOpsOperation.CancelledLoad:
                    // Uses the same Loading and Saving keys as GetPanelDisplayStatus, so the panel
                    // shows one word for an operation and its in-progress status.
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/Loading").InnerText;
                case E_FileOpsOperation.SendSaveCommand:
                case E_FileOpsOperation.InitializingTempBeforeSave:
                case E_FileOpsOperation.DeletingRegBeforeSave:
                case E_FileOpsOperation.Saving:
                case E_FileOpsOperation.TransferringAfterSave:
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/Saving").InnerText;
                case E_FileOpsOperation.Cancel:
                    // Cancel is the only operation with a text of its own; unlisted operations
                    // return an empty string.
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/ShowFiles/Cancel").InnerText;
                default:
                    break;
            }

            return String.Empty;
        }
        #endregion Getting Localized Text for Popup File Browsers

        #region GetDisplay Information
        /// <summary> This will return the localized reg range message that will be displayed in the message window.
        /// </summary>
        public static string GetDisplayRegFileName(SharedEnums.eFileTypes fileType, C_Reg regRange)
        {
            // A null range, or a file type not listed below, returns an empty string.
            if (regRange != null)
            {
                switch (fileType)
                {
                    case SharedEnums.eFileTypes.EMEM:
                    case SharedEnums.eFileTypes.MAC_PAS:
                    case SharedEnums.eFileTypes.TALLY:
                    case SharedEnums.eFileTypes.CUE_NAME:
                    case SharedEnums.eFileTypes.SWI_CONFIG:
                        // All five types listed here have a label in GetDisplayFileType, so the
                        // name never starts with a bare space.
                        string type = GetDisplayFileType(fileType);
                        // Example: EMEM with beginReg 3 and endReg 7 gives the Emem label, a
                        // space, the Reg label, a space and "3-7".
                        string name = type + " " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/Common/Reg").InnerText + " " +
                                        regRange.beginReg.ToString() + "-" + regRange.endReg;

                        return name;

                    case SharedEnums.eFileTypes.PMEM:
                        // PMEM shows only its label plus a trailing space; the range values are
                        // not used.
                        return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/Common/PMEMReg").InnerText + " ";

                }
            }

            return "";
        }
        #endregion

        #region Udpate Message Window
        /// <summary>Main method call for updating message.
        /// </summary>
        public static void UpdateMessageWindow(FileOpsInfoStatus infoStatus)
        {
            // Parts with no label still keep their separators, so an unlabeled file type gives
            // "operation: : name: status".
            MMS_Window_Model.GetInstance().Message = GetDisplayOperation(infoStatus.Operation) + ": " +
                                                   GetDisplayFileType(infoStatus.FileTypes) + ": " +
                                                   infoStatus.FileName + ": " +
                                                   GetDisplayStatus(infoStatus.Operation, infoStatus.Status, infoStatus.Remark);

            // Error and Exception are traced under the ERROR category. Other statuses only update
            // the model.
            if (infoStatus.Status == E_FileOpsStatus.Error || infoStatus.Status == E_FileOpsStatus.Exception)
            {
                Trace.WriteLine(MMS_Window_Model.GetInstance().Message, "ERROR");
            }
        }

        /// <summary>Main Method call for updating message in Static Message Window.
        /// </summary>
        public static void UpdateStaticMessageWindow(FileOpsInfoStatus infoStatus)
        {
            // Builds the same four-part text as UpdateMessageWindow but writes it to StaticMessage
            // instead of Message.
            StringBuilder sb = new StringBuilder();
            string displayOperation = GetDisplayOperation(infoStatus.Operation);
            string displayFileType = GetDisplayFileType(infoStatus.FileTypes);
            string displayStatus = GetDisplayStatus(infoStatus.Operation, infoStatus.Status, infoStatus.Remark);

            sb.Append(displayOperation);
            sb.Append(": ");
            sb.Append(displayFileType);
            sb.Append(": ");
            sb.Append(infoStatus.FileName);
            sb.Append(": ");
            sb.Append(displayStatus);

            // Set before the error check, so the window shows the text whether or not logging
            // follows.
            MMS_Window_Model.GetInstance().StaticMessage = sb.ToString();

            if (infoStatus.Status == E_FileOpsStatus.Error || infoStatus.Status == E_FileOpsStatus.Exception)
            {
                Trace.WriteLine(MMS_Window_Model.GetInstance().StaticMessage, "ERROR");
                // TryParse always assigns its out value, using 0 when the text is not a number.
                // These starting values are therefore replaced, and the id and category passed to
                // LogDebug come from parsing the localized operation and file type texts.
                int id = 8888;
                short catagoryHigher = 9999;

                int.TryParse(displayOperation, out id);
                short.TryParse(displayFileType , out catagoryHigher);

                // Logs the same text built for the window as an Error entry type, with the fixed
                // category string shown.
                LogManager.LogDebug(sb.ToString(), null, "K-Frame Menu", EventLogEntryType.Error, id, catagoryHigher);
            }
        }
        #endregion
    }
    #endregion File Operation Structure
}
