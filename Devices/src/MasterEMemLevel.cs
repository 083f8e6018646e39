using System;
using CplClient;
using Devices.CplParameters;
using LogNut;
using SharedEnums;

namespace Devices
{
    /// <summary>
    /// Master, Multi-Purpose Device, which merges many different Device types, such 
    /// as TakeModule, E-Mem, Timeline, Mediaframe Transition, and Interactive Elements.  
    /// </summary>
    /// <remarks>
    /// <para>
    /// <b>Note:</b> The intent of the Master E-MemLevel device is to combine the functionality 
    /// together of the TakeMode, Timeline, E-Mem, Mediaframe Transition, and Interactive 
    /// Element devices.   Over time, the older
    /// devices types will be converted to this new Device type.  As such
    /// <b>adding new features to child Devices is discouraged and all new features should be
    /// added via the MasterEMemLevel device instead.</b>
    /// </para>
    /// <para>The goals of the Master E-MemLevel device are as follows:
    /// <br/> - Combine existing functionality among Timeline, E-Mem, Effect Disolve,
    ///           and Transition
    /// <br/> - Further separate the UI and processing componants of the device
    /// </para>
    /// </remarks>
    public class MasterEMemLevel : DeviceBase
    {
        /// <summary>
        /// Projected keyframe list created once in the constructor and exposed read-only through
        /// MasterProjectedKfList, so callers always share this one instance.
        /// </summary>
        ListKFTimeline masterProjectedKfList;

        internal MasterEMemLevel(string Name, E_DID DID)
            : base(Name, DID)
        {
            // The LID and subscribe flags are passed as bare casts; the list is tied to this
            // device's DID so it follows the same device as the state properties.
            masterProjectedKfList = new ListKFTimeline((E_LID)4, DID, (E_SubscribeFlags)3);
        }

        #region Properties

        /// <summary>
        /// Effect Disolver State Learned
        /// </summary>
        public IProperty EffDisStateLearned { get { return base.State[E_PID.PID_EFF_DIS_STATE_LEARNED]; } }

        /// <summary>
        /// Sequence State Learned
        /// </summary>
        public IProperty SequenceStateLearned { get { return base.State[E_PID.PID_SEQUENCE_STATE_LEARNED]; } }

        /// <summary>
        /// KF Available to Store in E-Mem
        /// </summary>
        public IProperty MemAvail { get { return base.State[E_PID.PID_MEM_AVAIL]; } }

        /// <summary>
        /// Next E-Mem Register Available
        /// </summary>
        public IProperty NextAvailEMEMReg { get { return base.State[E_PID.PID_NEXT_AVAIL_EMEM_REG]; } }

        /// <summary>
        /// Run effect when keyframe is loaded to work buffer
        /// </summary>
        public IProperty AutoRun { get { return base.State[E_PID.PID_RUN_ON_RECALL]; } }

        /// <summary>
        /// Current E-Mem Register Number
        /// </summary>
        public IProperty CurRegNum { get { return base.State[E_PID.PID_CUR_REG_NUM]; } }

        /// <summary>
        /// Current E-Mem Register Name
        /// </summary>
        public IProperty CurRegName { get { return base.State[E_PID.PID_CUR_REG_NAME]; } }

        /// <summary>
        /// Current E-Mem Register Comment
        /// </summary>
        public IProperty RegComment { get { return base.State[E_PID.PID_REG_COMMENT]; } }

        public IProperty EffDisState { get { return base.State[E_PID.PID_EFF_DIS_STATE]; } }

        /// <summary>
        /// Sequencer State ON = 1, OFF = 0, Cancelled = 2
        /// </summary>
        public IProperty SequenceState { get { return base.State[E_PID.PID_SEQUENCE_STATE]; } }

        /// <summary>
        /// Effect State ON = 1, OFF = 0, Cancelled = 2
        /// </summary>
        public IProperty EffectRunState { get { return base.State[E_PID.PID_EFFECT_RUN_STATE]; } }

        /// <summary>
        /// Register Lock State     0 = Unlocked, 1 = Locked
        /// </summary>
        public IProperty RegisterLock { get { return base.State[E_PID.PID_REG_LOCK]; } }

        /// <summary>
        /// Current Register Status          0 = UNKNOWN, 1 = VALID, 2 = INVALID, 3 = PENDING
        /// </summary>
        public IProperty CurRegValid { get { return base.State[E_PID.PID_CUR_REG_VALID]; } }

        public IProperty AutoRecall { get { return base.State[E_PID.PID_AUTO_RECALL]; } }

        public IProperty EMemCmdStatus { get { return base.State[E_PID.PID_EMEM_CMD_STATUS]; } }

        /// <summary>
        /// E MEM load status
        /// </summary>
        public IProperty EMemDiskLoad { get { return base.State[E_PID.PID_EMEM_DISKLOAD]; } }

        /// <summary>
        /// E Mem Register Different
        /// </summary>
        public IProperty EMemRegDiff { get { return base.State[E_PID.PID_EMEM_REG_DIFF]; } }

        /// <summary>
        /// E Mem Mode Learned In Register
        /// </summary>
        public IProperty EMemModeLearnedInRegister { get { return base.State[E_PID.PID_EMEM_MODE_IN_REG]; } }

        public IProperty EffDisRateDefault { get { return base.State[E_PID.PID_EFF_DIS_RATE_DEFAULT]; } } // 5023

        public IProperty EnableGroup { get { return base.State[E_PID.PID_EMEM_ENABLE]; } } // 5028 

        #endregion

        #region Events

        #region EMEM Events

        /// <summary>
        /// Add Link.
        /// </summary>
        /// <remarks>When registers are run through links and if
        /// pause is enabled on the emem then a timeout is applied.
        //  The delay is the number of seconds the timeout is set to.</remarks>
        public void AddLink(short fromReg, short toReg, float delay)
        {
            // Layout: bytes 0-1 from register, 2-3 to register, 4 delay flag, 5-8 delay float, all
            // high byte first.
            const int BYTES = 9;

            byte[] tempFromReg;
            byte[] tempToReg;
            byte[] tempDelay;
            byte[] AddLinkEvent;
            byte temp;

            // BitConverter yields host order, which on Windows is little endian, so each pair is
            // written reversed below to put the high byte first.
            tempFromReg = BitConverter.GetBytes(Convert.ToInt16(fromReg));
            tempToReg = BitConverter.GetBytes(Convert.ToInt16(toReg));
            tempDelay = BitConverter.GetBytes(Convert.ToSingle(delay));
            AddLinkEvent = new byte[BYTES];
            AddLinkEvent[0] = tempFromReg[1];
            AddLinkEvent[1] = tempFromReg[0];
            AddLinkEvent[2] = tempToReg[1];
            AddLinkEvent[3] = tempToReg[0];

            // A zero or negative delay leaves bytes 4-8 as zero, so the flag stays clear and no
            // delay is sent.
            if (delay > 0)
            {
                AddLinkEvent[4] = 0x01;

                // The float's four bytes are written in reverse, giving a big-endian IEEE single;
                // 1.0f is sent as 3F 80 00 00.
                temp = tempDelay[3];
                AddLinkEvent[5] = temp;
                temp = tempDelay[2];
                AddLinkEvent[6] = temp;
                temp = tempDelay[1];
                AddLinkEvent[7] = temp;
                temp = tempDelay[0];
                AddLinkEvent[8] = temp;
            }

            // The length passed is always the full 9 bytes, even when the delay part is left zero.
            SendEvent(E_EID.EID_ADD_LINK, AddLinkEvent, BYTES); 
        }

        /// <summary>
        /// Remove Link.
        /// </summary>
        /// <remarks>Causes the series off registers that the
        /// input register of the link is a part of to stop running at
        /// the point wher ethe link would have been run.
        /// Also, this removed the link from any registers
        /// containing it.</remarks>
        public void RemoveLink(short reg)
        {
            const int BYTES = 2;

            byte[] RemoveLinkEvent;

            // GetSwappedBytes already returns the two bytes in big-endian order, so it serves as
            // the whole payload here.
            RemoveLinkEvent = GetSwappedBytes(reg);

            SendEvent(E_EID.EID_REMOVE_LINK, RemoveLinkEvent, BYTES);
        }

        /// <summary>
        /// Sequence off event
        /// </summary>
        /// <remarks>Indicates that the series of keyframes run by an E-Mem register will stop.</remarks>
        public void CancelSeq()
        {
            SendEvent(E_EID.EID_CANCEL_SEQ);
        }


        /// <summary>
        /// Set the Effect rate off event
        /// </summary>
        /// <remarks>Sets the Effects Rate and Effects Dissolve rate</remarks>
        public void CancelEffDis()
        {
            SendEvent(E_EID.EID_CANCEL_EFF_DIS);
        }


        /// <summary>
        /// Get E-MEM Register
        /// </summary>
        /// <remarks>Moves the data from the specified histo register into the working buffer.</remarks>
        public void GetReg(short reg)
        {
            const int BYTES = 2;

            byte[] GetRegEvent;

            GetRegEvent = GetSwappedBytes(reg);

            SendEvent(E_EID.EID_GET_REG, GetRegEvent, BYTES);
        }

        /// <summary>
        /// Put E-MEM Register
        /// </summary>
        /// <remarks>Moves the data from the working buffer to the specified histo register.</remarks>
        public void PutReg(short reg)
        {
            const int BYTES = 2;

            byte[] PutRegEvent;

            PutRegEvent = GetSwappedBytes(reg);

            SendEvent(E_EID.EID_PUT_REG, PutRegEvent, BYTES);
        }

        /// <summary>
        /// Clear E-Mem Register
        /// </summary>
        public void ClearReg(short reg)
        {
            // A single register is cleared as the range from reg to reg.
            ClearReg(reg, reg);
        }


        /// <summary>
        /// Clear E-Mem Register
        /// </summary>
        public void ClearReg(short fromReg, short toReg)
        {
            const int BYTES = 4;

            byte[] tempFromReg;
            byte[] tempToReg;
            byte[] ClearRegEvent;

            tempFromReg = BitConverter.GetBytes(Convert.ToInt16(fromReg));
            tempToReg = BitConverter.GetBytes(Convert.ToInt16(toReg));
            ClearRegEvent = new byte[BYTES];
            // Register 300 (0x012C) goes out as 01 2C.
            ClearRegEvent[0] = tempFromReg[1];
            ClearRegEvent[1] = tempFromReg[0];
            ClearRegEvent[2] = tempToReg[1];
            ClearRegEvent[3] = tempToReg[0];

            SendEvent(E_EID.EID_CLEAR_REG, ClearRegEvent, BYTES);
        }


        /// <summary>
        /// Clear the Register Sequence
        /// </summary>
        public void ClearRegSeq(short reg)
        {
            // A single register is cleared as the range from reg to reg.
            ClearRegSeq(reg, reg);
        }


        /// <summary>
        /// Clear the Register Sequence
        /// </summary>
        public void ClearRegSeq(short fromReg, short toReg)
        {
            const int BYTES = 4;

            byte[] tempFromReg;
            byte[] tempToReg;
            byte[] ClearRegSeqEvent;

            tempFromReg = BitConverter.GetBytes(Convert.ToInt16(fromReg));
            tempToReg = BitConverter.GetBytes(Convert.ToInt16(toReg));
            ClearRegSeqEvent = new byte[BYTES];
            ClearRegSeqEvent[0] = tempFromReg[1];
            ClearRegSeqEvent[1] = tempFromReg[0];
            ClearRegSeqEvent[2] = tempToReg[1];
            ClearRegSeqEvent[3] = tempToReg[0];

            SendEvent(E_EID.EID_CLEAR_REG_SEQ, ClearRegSeqEvent, BYTES);
        }

        /// <summary>
        /// Recall the E-MEM register given
        /// </summary>
        public void Recall(short reg, bool isSeqOn, bool isEffDisOn, bool isAutoRun)
        {
            // Bytes 0-3 are always left zero; the register sits in bytes 4-5 and the flags in byte
            // 6.
            const int BYTES = 7;
            byte[] tempReg;
            byte[] recallEvent;
            byte recallByteData;
            int seqBit = 0x1;
            int effDisBit = 0x2;
            int autoRunBit = 0x4;
            // Flag bits: 1 sequence, 2 effect dissolve, 4 auto run; all three set gives 0x07.
            int all = 0x0;

            tempReg = BitConverter.GetBytes(Convert.ToInt16(reg));
            recallEvent = new byte[BYTES];
            recallEvent[4] = tempReg[1];
            recallEvent[5] = tempReg[0];

            if (isSeqOn)
                all |= seqBit;
            if (isEffDisOn)
                all |= effDisBit;

            if (isAutoRun)
                all |= autoRunBit;

            // The largest value is 7, so the conversion to a byte never overflows.
            recallByteData = Convert.ToByte(all);
            recallEvent[6] = recallByteData;

            SendEvent(E_EID.EID_RECALL, recallEvent, BYTES);
        }

        /// <summary>
        /// Learn incoming FC data to E-MEM register
        /// </summary>
        public void Learn(short reg)
        {
            // Only the register is filled in; bytes 2-6 stay zero, so neither the mode byte nor
            // the rate is set.
            const int BYTES = 7;

            byte[] tempReg;
            byte[] learnEvent;

            tempReg = BitConverter.GetBytes(Convert.ToInt16(reg));
            learnEvent = new byte[BYTES];
            learnEvent[0] = tempReg[1];
            learnEvent[1] = tempReg[0];

            SendEvent(E_EID.EID_LEARN, learnEvent, BYTES);
        }

        /// <summary>
        /// Learn incoming FC data to E-MEM register
        /// </summary>
        public void Learn(short reg, float effDisRate)
        {
            const int BYTES = 7;

            byte[] tempReg, tempRate;

            byte[] learnEvent;


            tempReg = BitConverter.GetBytes(Convert.ToInt16(reg));
            tempRate = BitConverter.GetBytes(Convert.ToSingle(effDisRate));

            learnEvent = new byte[BYTES];
            learnEvent[0] = tempReg[1];
            learnEvent[1] = tempReg[0];
            // Without a rate, byte 2 stays 0x02 and bytes 3-6 stay zero.
            learnEvent[2] = 0x02;   //Default byte value represents 00000010


            /* CP Restrict Learn is set to 0, Legal Learn Modes = 0 All Keyframe items.
             * 0000001 represents Perform Learn    */

            if (effDisRate >= 0)
            {

                // Bit 0 marks the rate in bytes 3-6 as present; any rate of zero or more,
                // including 0, sets it.
                learnEvent[2] = 0x03; //Changed for Effect Rate Support. 
                //0x03 represents 00000011, CP Restrict Learn is set to 0, Legal Learn Modes = 0 All Keyframe items, Learn Mode Field valid,
                //0000001 represents Perform Learn

                learnEvent[3] = tempRate[3];
                // The rate float is written high byte first, matching AddLink's delay.
                learnEvent[4] = tempRate[2];
                learnEvent[5] = tempRate[1];
                learnEvent[6] = tempRate[0];
            }

            SendEvent(E_EID.EID_LEARN, learnEvent, BYTES);

        }

        /// <summary>
        /// Learn Partially the incomming FC data to E-MEM register.
        /// </summary>
        /// <param name="reg">Register where we want to learn the FC data.</param>
        public void LearnPartial(short reg)
        {
            const int BYTES = 7;

            byte[] tempReg;
            byte[] learnEvent;

            tempReg = BitConverter.GetBytes(Convert.ToInt16(reg));
            learnEvent = new byte[BYTES];
            learnEvent[0] = tempReg[1];
            learnEvent[1] = tempReg[0];
            // 0x40: only the partial-learn bit, with no rate flags and bytes 3-6 zero.
            learnEvent[2] = GetLearnByteData(false, true, false, false);

            SendEvent(E_EID.EID_LEARN, learnEvent, BYTES);
        }

        /// <summary>
        /// Learn Partially the incomming FC data to E-MEM register.
        /// </summary>
        /// <remarks>
        /// Default value of "effDisRate" parameter is (-1), if the effect is not set during learn operation.
        /// If the effect is set then the value of "effDisRate" is set to a valid positive float value.
        /// </remarks>
        /// <param name="reg">Register where we want to learn the FC data.</param>
        /// <param name="effDisRate">Value of the effect to set during learn operation.</param>
        public void LearnPartial(short reg, float effDisRate)
        {
            const int BYTES = 7;

            byte[] tempReg, tempRate;

            byte[] learnEvent;


            tempReg = BitConverter.GetBytes(Convert.ToInt16(reg));
            tempRate = BitConverter.GetBytes(Convert.ToSingle(effDisRate));
            learnEvent = new byte[BYTES];
            learnEvent[0] = tempReg[1];
            learnEvent[1] = tempReg[0];
            // Without a valid rate this sends 0x42, partial plus effect on; a rate of zero or more
            // raises it to 0x43 and fills bytes 3-6.
            learnEvent[2] = GetLearnByteData(false, true, true, false); //Changed for Effect Rate Support. 

            if (effDisRate >= 0)
            {
                learnEvent[2] = GetLearnByteData(false, true, true, true); //Changed for Effect Rate Support. 
                learnEvent[3] = tempRate[3];
                learnEvent[4] = tempRate[2];
                learnEvent[5] = tempRate[1];
                learnEvent[6] = tempRate[0];
            }

            SendEvent(E_EID.EID_LEARN, learnEvent, BYTES);
        }

        /// <summary>
        /// Returns the byte data according to the parameters passed.
        /// </summary>
        /// <param name="isCP">True if learn event source is Control Panel, False otherwise.</param>
        /// <param name="isLearnPartial">True if learn event is learn partial event, False otherwise.</param>
        /// <param name="isEffDisOn">True if effect is set, False otherwise.</param>
        /// <param name="isEffDisPresent">True if effect present flag is to be set, False otherwise.</param>
        /// <returns>Returns the byte d to be send with learn event.</returns>
        byte GetLearnByteData(bool isCP, bool isLearnPartial, bool isEffDisOn, bool isEffDisPresent)
        {
            // Bit weights: 7 control panel, 6 partial, 1 effect on, 0 effect present; all four set
            // give 0xC3, which still fits a byte.
            int all = 0x0;
            byte learnByteData = 0x00;

            try
            {
                if (isCP)
                    all += Convert.ToInt32(Math.Pow(2, 7));

                if (isLearnPartial)
                    all += Convert.ToInt32(Math.Pow(2, 6));

                if (isEffDisOn)
                    all += Convert.ToInt32(Math.Pow(2, 1));

                if (isEffDisPresent)
                    all += Convert.ToInt32(Math.Pow(2, 0));

                learnByteData = Convert.ToByte(all);
            }
            catch (Exception ex)
            {
                // On failure the error is logged and 0 is returned, so the learn goes out with no
                // mode bits set.
                LogManager.LogException(ex);
            }

            return learnByteData;
        }

        /// <summary>
        /// Learn modification event
        /// </summary>
        public void LearnMod()
        {
            // In LearnMod the load-mode byte comes first, so the mode byte and rate sit one
            // position earlier than in Learn.
            const byte LOAD_MODE_MOD = 0x03;    //Defines the load modificaton
            const int BYTES = 6;
            byte[] learnEvent;

            // Bytes 1-5 stay zero, so no mode byte and no rate are sent.
            learnEvent = new byte[BYTES];
            learnEvent[0] = LOAD_MODE_MOD;

            SendEvent(E_EID.EID_LEARN_MOD, learnEvent, BYTES);
        }

        /// <summary>
        /// Learn modification event with effect dissolve rate
        /// </summary>
        public void LearnMod(float effDisRate)
        {
            const byte LOAD_MODE_MOD = 0x03;    //Defines the load modificaton

            byte[] tempRate;
            const int BYTES = 6;
            byte[] learnEvent;

            tempRate = BitConverter.GetBytes(Convert.ToSingle(effDisRate));

            learnEvent = new byte[BYTES];
            learnEvent[0] = LOAD_MODE_MOD;


            // Same mode byte rules as Learn: 0x02 without a rate, 0x03 when the rate is zero or
            // more.
            learnEvent[1] = 0x02;   //Default byte value represents 00000010
            /* CP Restrict Learn is set to 0, Legal Learn Modes = 0 All Keyframe items.
             * 0000001 represents Perform Learn    */

            if (effDisRate >= 0)
            {

                learnEvent[1] = 0x03; //Changed for Effect Rate Support. 
                //0x03 represents 00000011, CP Restrict Learn is set to 0, Legal Learn Modes = 0 All Keyframe items, Learn Mode Field valid,
                //0000001 represents Perform Learn

                learnEvent[2] = tempRate[3];
                learnEvent[3] = tempRate[2];
                learnEvent[4] = tempRate[1];
                learnEvent[5] = tempRate[0];
            }


            SendEvent(E_EID.EID_LEARN_MOD, learnEvent, BYTES);
        }


        /// <summary>
        /// Run Event
        /// </summary>
        /// <remarks>The route causes the effect processsor to run to the 
        /// current defined effect value.</remarks>
        public void Run()
        {
            SendEvent(E_EID.EID_RUN);
        }


        /// <summary>
        /// Rewind event
        /// </summary>
        /// <remarks>Sets the current effect value to zero and process the effect such that the switcher
        /// goes to zero timing transition.</remarks>
        public void Rewind()
        {
            SendEvent(E_EID.EID_REWIND);
        }

        /// <summary>
        /// This method swaps bytes. e.g. 00001111 to 11110000
        /// </summary>
        /// <remarks>The swap is done because we need to send data in Big
        /// Endian foramt i.e. high byte of data should be the first byte of
        /// the data being sent.</remarks>
        byte[] GetSwappedBytes(short reg)
        {
            byte[] reg16;

            reg16 = BitConverter.GetBytes(Convert.ToInt16(reg));

            // Returns high byte then low byte; 0x0102 becomes { 01, 02 }.
            return new byte[] { reg16[1], reg16[0] };
        }
        #endregion

        #region new overloaded methods
        /// <summary>
        /// Add Link.
        /// </summary>
        /// <remarks>When registers are run through links and if
        /// pause is enabled on the emem then a timeout is applied.
        //  The delay is the number of seconds the timeout is set to.</remarks>
        public void AddLink(short fromReg, short toReg, float delay, byte eDPMLevel)
        {
            // Same layout as the 9-byte AddLink with the level appended at byte 9.
            const int BYTES = 10;
            byte[] tempFromReg;
            byte[] tempToReg;
            byte[] tempDelay;
            byte[] AddLinkEvent;
            byte temp;

            tempFromReg = BitConverter.GetBytes(Convert.ToInt16(fromReg));
            tempToReg = BitConverter.GetBytes(Convert.ToInt16(toReg));
            tempDelay = BitConverter.GetBytes(Convert.ToSingle(delay));
            AddLinkEvent = new byte[BYTES];
            AddLinkEvent[0] = tempFromReg[1];
            AddLinkEvent[1] = tempFromReg[0];
            AddLinkEvent[2] = tempToReg[1];
            AddLinkEvent[3] = tempToReg[0];

            if (delay > 0)
            {
                AddLinkEvent[4] = 0x01;

                temp = tempDelay[3];
                AddLinkEvent[5] = temp;
                temp = tempDelay[2];
                AddLinkEvent[6] = temp;
                temp = tempDelay[1];
                AddLinkEvent[7] = temp;
                temp = tempDelay[0];
                AddLinkEvent[8] = temp;
            }
            // The level is written whether or not a delay was set.
            AddLinkEvent[9] = eDPMLevel;

            this.SendEvent(E_EID.EID_ADD_LINK, AddLinkEvent, BYTES);

        }

        /// <summary>
        /// Remove Link.
        /// </summary>
        /// <remarks>Causes the series off registers that the
        /// input register of the link is a part of to stop running at
        /// the point wher ethe link would have been run.
        /// Also, this removed the link from any registers
        /// containing it.</remarks>
        public void RemoveLink(short reg, byte eDPMLevel)
        {

            // The level overloads append eDPMLevel as the final byte after the unchanged payload.
            const int BYTES = 3;

            byte[] RemoveLinkEvent;
            byte[] regArr;

            RemoveLinkEvent = new byte[BYTES];
            regArr = GetSwappedBytes(reg);

            RemoveLinkEvent[0] = regArr[0];
            RemoveLinkEvent[1] = regArr[1];
            RemoveLinkEvent[2] = eDPMLevel;

            SendEvent(E_EID.EID_REMOVE_LINK, RemoveLinkEvent, BYTES);
        }


        /// <summary>
        /// Sequence off event
        /// </summary>
        /// <remarks>Indicates that the series of keyframes run by an E-Mem register will stop.</remarks>
        public void CancelSeq(byte eDPMLevel)
        {
            const int BYTES = 1;
            byte[] CancelSeqEvent;

            CancelSeqEvent = new byte[BYTES];
            CancelSeqEvent[0] = eDPMLevel;

            SendEvent(E_EID.EID_CANCEL_SEQ, CancelSeqEvent, BYTES);
        }


        /// <summary>
        /// Set the Effect rate off event
        /// </summary>
        /// <remarks>Sets the Effects Rate and Effects Dissolve rate</remarks>
        public void CancelEffDis(byte eDPMLevel)
        {
            const int BYTES = 1;

            byte[] CancelEffDisEvent;

            CancelEffDisEvent = new byte[BYTES];
            CancelEffDisEvent[0] = eDPMLevel;

            SendEvent(E_EID.EID_CANCEL_EFF_DIS, CancelEffDisEvent, BYTES);

        }


        /// <summary>
        /// Get E-MEM Register
        /// </summary>
        /// <remarks>Moves the data from the specified histo register into the working buffer.</remarks>
        public void GetReg(short reg, byte eDPMLevel)
        {
            const int BYTES = 3;

            byte[] GetRegEvent;
            byte[] regArr;

            GetRegEvent = new byte[BYTES];
            regArr = GetSwappedBytes(reg);

            GetRegEvent[0] = regArr[0];
            GetRegEvent[1] = regArr[1];
            GetRegEvent[2] = eDPMLevel;

            SendEvent(E_EID.EID_GET_REG, GetRegEvent, BYTES);

        }

        /// <summary>
        /// Put E-MEM Register
        /// </summary>
        /// <remarks>Moves the data from the working buffer to the specified histo register.</remarks>
        public void PutReg(short reg, byte eDPMLevel)
        {
            const int BYTES = 3;

            byte[] PutRegEvent;

            PutRegEvent = new byte[BYTES];

            byte[] tempReg;
            tempReg = GetSwappedBytes(reg);

            PutRegEvent[0] = tempReg[0];
            PutRegEvent[1] = tempReg[1];
            //Store eDPMLevel into last index of the event data
            PutRegEvent[2] = eDPMLevel;

            SendEvent(E_EID.EID_PUT_REG, PutRegEvent, BYTES);
        }


        /// <summary>
        /// Clear E-Mem Register
        /// </summary>
        public void ClearReg(short fromReg, short toReg, byte eDPMLevel)
        {
            const int BYTES = 5;

            byte[] tempFromReg;
            byte[] tempToReg;
            byte[] ClearRegEvent;

            tempFromReg = BitConverter.GetBytes(Convert.ToInt16(fromReg));
            tempToReg = BitConverter.GetBytes(Convert.ToInt16(toReg));
            ClearRegEvent = new byte[BYTES];
            ClearRegEvent[0] = tempFromReg[1];
            ClearRegEvent[1] = tempFromReg[0];
            ClearRegEvent[2] = tempToReg[1];
            ClearRegEvent[3] = tempToReg[0];
            ClearRegEvent[4] = eDPMLevel;

            SendEvent(E_EID.EID_CLEAR_REG, ClearRegEvent, BYTES);
        }


        /// <summary>
        /// Clear the Register Sequence
        /// </summary>
        public void ClearRegSeq(short reg, byte eDPMLevel)
        {
            this.ClearRegSeq(reg, reg, eDPMLevel);
        }


        /// <summary>
        /// Clear the Register Sequence
        /// </summary>
        public void ClearRegSeq(short fromReg, short toReg, byte eDPMLevel)
        {
            const int BYTES = 5;

            byte[] tempFromReg;
            byte[] tempToReg;
            byte[] ClearRegSeqEvent;

            tempFromReg = BitConverter.GetBytes(Convert.ToInt16(fromReg));
            tempToReg = BitConverter.GetBytes(Convert.ToInt16(toReg));
            ClearRegSeqEvent = new byte[BYTES];
            ClearRegSeqEvent[0] = tempFromReg[1];
            ClearRegSeqEvent[1] = tempFromReg[0];
            ClearRegSeqEvent[2] = tempToReg[1];
            ClearRegSeqEvent[3] = tempToReg[0];
            ClearRegSeqEvent[4] = eDPMLevel;

            SendEvent(E_EID.EID_CLEAR_REG_SEQ, ClearRegSeqEvent, BYTES);
        }

        /// <summary>
        /// Recall the E-MEM register given
        /// </summary>
        public void Recall(short reg, bool isSeqOn, bool isEffDisOn, bool isAutoRun, byte eDPMLevel)
        {
            // Same as the 7-byte Recall with the level at byte 7.
            const int BYTES = 8;

            byte[] tempReg;
            byte[] recallEvent;
            byte recallByteData;

            int seqBit = 0x1;
            int effDisBit = 0x2;
            int autoRunBit = 0x4;
            int all = 0x0;

            tempReg = BitConverter.GetBytes(Convert.ToInt16(reg));
            recallEvent = new byte[BYTES];
            recallEvent[4] = tempReg[1];
            recallEvent[5] = tempReg[0];

            if (isSeqOn)
                all |= seqBit;
            if (isEffDisOn)
                all |= effDisBit;

            if (isAutoRun)
                all |= autoRunBit;

            recallByteData = Convert.ToByte(all);
            recallEvent[6] = recallByteData;
            recallEvent[7] = eDPMLevel;

            SendEvent(E_EID.EID_RECALL, recallEvent, BYTES);

        }

        /// <summary>
        /// Learn incoming FC data to E-MEM register
        /// </summary>
        public void Learn(short reg, byte eDPMLevel)
        {
            // Bytes 2-6 stay zero; the level always goes in the last byte, byte 7.
            const int BYTES = 8;


            byte[] tempReg;
            byte[] learnEvent;

            tempReg = BitConverter.GetBytes(Convert.ToInt16(reg));
            learnEvent = new byte[BYTES];
            learnEvent[0] = tempReg[1];
            learnEvent[1] = tempReg[0];
            learnEvent[7] = eDPMLevel;


            SendEvent(E_EID.EID_LEARN, learnEvent, BYTES);

        }

        /// <summary>
        /// Learn incoming FC data to E-MEM register
        /// </summary>
        public void Learn(short reg, float effDisRate, byte eDPMLevel)
        {
            const int BYTES = 8;

            byte[] tempReg, tempRate;

            byte[] learnEvent;


            tempReg = BitConverter.GetBytes(Convert.ToInt16(reg));
            tempRate = BitConverter.GetBytes(Convert.ToSingle(effDisRate));

            learnEvent = new byte[BYTES];
            learnEvent[0] = tempReg[1];
            learnEvent[1] = tempReg[0];
            learnEvent[2] = 0x02;   //Default byte value represents 00000010

            /* CP Restrict Learn is set to 0, Legal Learn Modes = 0 All Keyframe items.
             * 0000001 represents Perform Learn    */

            if (effDisRate >= 0)
            {
                //0x03 represents 00000011, CP Restrict Learn is set to 0, Legal Learn Modes = 0 All Keyframe items, Learn Mode Field valid,
                //0000001 represents Perform Learn
                learnEvent[2] = 0x03; //Changed for Effect Rate Support. 
                learnEvent[3] = tempRate[3];
                learnEvent[4] = tempRate[2];
                learnEvent[5] = tempRate[1];
                learnEvent[6] = tempRate[0];
            }

            // The level goes at byte 7 whether or not the rate was filled in.
            learnEvent[7] = eDPMLevel;

            SendEvent(E_EID.EID_LEARN, learnEvent, BYTES);
        }

        /// <summary>
        /// Run Event
        /// </summary>
        /// <remarks>The route causes the effect processsor to run to the 
        /// current defined effect value.</remarks>
        public void Run(byte eDPMLevel)
        {
            const int BYTES = 1;

            byte[] RunEvent;

            RunEvent = new byte[BYTES];
            RunEvent[0] = eDPMLevel;
            SendEvent(E_EID.EID_RUN, RunEvent, BYTES);
        }


        /// <summary>
        /// Rewind event
        /// </summary>
        /// <remarks>Sets the current effect value to zero and process the effect such that the switcher
        /// goes to zero timing transition.</remarks>
        public void Rewind(byte eDPMLevel)
        {
            const int BYTES = 1;

            byte[] RewindEvent;

            RewindEvent = new byte[BYTES];
            RewindEvent[0] = eDPMLevel;

            SendEvent(E_EID.EID_REWIND, RewindEvent, BYTES);

        }

        public void RestoreWorkBuffer(byte eDPMLevel)
        {
            const int BYTES = 1;

            byte[] RestoreEvent;

            RestoreEvent = new byte[BYTES];
            RestoreEvent[0] = eDPMLevel;

            SendEvent(E_EID.EID_RESTORE_WK_BUFF, RestoreEvent, BYTES);

        }

        /// <summary>
        /// Throws if eventData is null; an empty array sends only the level byte.
        /// </summary>
        public void ClearWorkBuffer(byte[] eventData, byte eDPMLevel)
        {
            //Length of new byte array is 1 more than original byte array.
            byte[] newEventData = new byte[eventData.Length + 1];

            //Copy the original byte array into the new byte array
            for (int i = 0; i < eventData.Length; i++)
                newEventData[i] = eventData[i];

            //Store the passed eDPMLevel into last index of the new byte array
            newEventData[eventData.Length] = eDPMLevel;

            //Send the data in the new byte array with the length of the new byte array.
            SendEvent(E_EID.EID_CLEAR_WORK_BUFF, newEventData, (short)(newEventData.Length));
        }
        #endregion
        #endregion
        #region Timeline
        #region Properties
        public IProperty ActiveCursor { get { return base.State[E_PID.PID_ACTIVE_CURSOR]; } }
        public IProperty CursorPosition { get { return base.State[E_PID.PID_CURSOR_POSITION]; } }
        public IProperty EditCursorTime { get { return base.State[E_PID.PID_EDIT_CURSOR_TIME]; } }
        public IProperty TimeCursorTime { get { return base.State[E_PID.PID_TIME_CURSOR_TIME]; } }
        public IProperty CurrentEffectDuration { get { return base.State[E_PID.PID_CURRENT_EFF_DUR]; } }
        public IProperty KeyframeDuration { get { return base.State[E_PID.PID_CURRENT_KF_DUR]; } }
        public IProperty ConstantDuration { get { return base.State[E_PID.PID_CONSTANT_DUR_MODE]; } }
        public IProperty PartialKeyframe { get { return base.State[E_PID.PID_PARTIAL_LEARN_MODE]; } }
        public IProperty ClipboardNotEmpty { get { return base.State[E_PID.PID_CLIPBOARD_STATE]; } }
        public IProperty EmemEnable { get { return base.State[E_PID.PID_TIMELINE_EMEM_ENABLE]; } }
        public IProperty TimelineDelegateGroup { get { return base.State[E_PID.PID_TIMELINE_DELEGATE_GROUP]; } }
        public IProperty TimelineDelegate { get { return base.State[E_PID.PID_TIMELINE_DELEGATE]; } }
        public IProperty IndependentRun { get { return base.State[E_PID.PID_INDEPENDENT_RUN]; } }
        public IProperty StopNextKF { get { return base.State[E_PID.PID_STOP_NEXT_KF]; } }
        public IProperty Reverse { get { return base.State[E_PID.PID_REVERSE]; } }
        public IProperty CurrentKeyframe { get { return base.State[E_PID.PID_TIMELINE_KEYFRAME]; } }
        public IProperty KeyframeCount { get { return base.State[E_PID.PID_KEYFRAME_COUNT]; } }
        public IProperty FirstEditKeyframe { get { return base.State[E_PID.PID_FIRST_KEYFRAME]; } }
        public IProperty KfPauseState { get { return base.State[E_PID.PID_PAUSE_STATE]; } }
        public IProperty KfEditEnabled { get { return base.State[E_PID.PID_KEYFRAME_ENABLE]; } }
        public IProperty ForcedDurationOn { get { return base.State[E_PID.PID_EDIT_DUR_ON]; } }
        public IProperty SnapKfEditInhibit { get { return base.State[E_PID.PID_SNAP_TO_KEYFRAME_INHIBIT]; } }
        public IProperty EditDelegationIsOn { get { return base.State[E_PID.PID_EFFECT_DELEGATION]; } }
        public IProperty DelegatedEffectDuration { get { return base.State[E_PID.PID_TIMELINE_EFF_DURATION]; } }

        #endregion Properties

        #region Methods
        public void SetCursorTime(byte[] eventData) { SendEvent(E_EID.EID_PUT_EDIT_CURSOR_TIME, eventData, (short)eventData.Length); }
        /// <summary>
        /// Only the first byte is sent, whatever the array length; an empty array is not checked
        /// here.
        /// </summary>
        public void InsertKf(byte[] eventData) { const short I_BYTES = 1; SendEvent(E_EID.EID_EDIT_GO_INSERT, eventData, I_BYTES); }
        public void ModModAll(byte[] eventData) { SendEvent(E_EID.EID_EDIT_GO_MOD_MOD, eventData, (short)eventData.Length); }
        public void Delete() { SendEvent(E_EID.EID_EDIT_GO_DELETE); }
        public void EffectDuration(byte[] eventData) { SendEvent(E_EID.EID_EDIT_NEW_EFF_DUR, eventData, (short)eventData.Length); }
        public void StartTimeEvent(byte[] eventData) { SendEvent(E_EID.EID_EDIT_START_TIME, eventData, (short)eventData.Length); }
        /// <summary>
        /// Only the first byte of eventData is sent as the clipboard action.
        /// </summary>
        public void Clipboard(byte[] eventData) { const short c_BYTES = 1; SendEvent(E_EID.EID_CLIPBOARD_ACTION, eventData, c_BYTES); }
        public void RestoreWorkBuffer() { SendEvent(E_EID.EID_RESTORE_WK_BUFF); }
        /// <summary>
        /// This overload sends no level byte; use the eDPMLevel overload for that.
        /// </summary>
        public void ClearWorkBuffer(byte[] eventData) { SendEvent(E_EID.EID_CLEAR_WORK_BUFF, eventData, (short)eventData.Length); }

        /// <summary>
        /// Clears work buffer and sets the effect project to factory default.
        /// </summary>
        public void SetDefaultKeyframeToFactoryDefaults()
        {
            try
            {
                // A one-byte clear-work-buffer payload carries the clear mode, the same event as
                // ClearWorkBuffer.
                byte[] eventData = { Convert.ToByte(eClearWorkBuffer.ClearToFactoryDefaults) };
                SendEvent(E_EID.EID_CLEAR_WORK_BUFF, eventData, (short)eventData.Length);
            }
            catch (Exception excep)
            {
                // Failures are only logged, so callers get no sign that the reset was not sent.
                LogManager.LogException(excep);
            }
        }

        /// <summary>
        /// Clears work buffer to the default keyframe.
        /// </summary>
        public void LearnDefaultKeyframe()
        {
            try
            {
                // Sends the same clear event as SetDefaultKeyframeToFactoryDefaults with a
                // different mode byte.
                byte[] eventData = { Convert.ToByte(eClearWorkBuffer.ClearToDefaultKeyframe) };
                SendEvent(E_EID.EID_CLEAR_WORK_BUFF, eventData, (short)eventData.Length);
            }
            catch (Exception excep)
            {
                LogManager.LogException(excep);
            }
        }
        #endregion Methods
        #endregion
        #region Projected Keyframes

        public ListKFTimeline MasterProjectedKfList
        {
            get { return masterProjectedKfList; }
        }

        #endregion
    }
}
