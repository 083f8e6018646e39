/*
 * Public managed facade over Module1's native imports. Each method forwards one call and turns any
 * returned char pointer into a managed string. Only SetKnobValue goes the other way: it builds a
 * native string with CTools and releases it after the call. Knobs are addressed by a byte index
 * that is passed through unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace Devices.NewtonDotNet{
    
    public class NewtonAdapter
    {       
        public int GetKnobConnectionStatus(byte knob){
            return Module1.getKnobConnectionStatus(knob);
        }

        public void InitNewtonDLL(){
            Module1.initNewtonDLL();
        }

        public void Delegate(int channel, int setup){
            Module1.@delegate(channel, setup);
        }

        public int HasConfigChanged(){
            return Module1.hasConfigChanged();
        }

        /// <summary>
        /// PtrToStringAnsi copies up to the terminator into a new managed string and returns null
        /// if the native side returns a null pointer. The same holds for every string getter below.
        /// </summary>
        public unsafe string GetChannelName(){
            return Marshal.PtrToStringAnsi((IntPtr)Module1.getChannelName());           
        }

        public unsafe string GetSetupName(){
            return Marshal.PtrToStringAnsi((IntPtr)Module1.getSetupName());            
        }

        public unsafe string GetModuleName(){
            return Marshal.PtrToStringAnsi((IntPtr)Module1.getModuleName());            
        }
        public unsafe string GetModuleFrameName(){
            return Marshal.PtrToStringAnsi((IntPtr)Module1.getModuleFrameName());            
        }

        public unsafe string GetModuleIPAddress(){
            return Marshal.PtrToStringAnsi((IntPtr)Module1.getModuleIPAddress());            
        }

        public unsafe string GetModuleSlotName(){
            return Marshal.PtrToStringAnsi((IntPtr)Module1.getModuleSlotName());            
        }

        public unsafe string GetKnobText(byte knob){
            return Marshal.PtrToStringAnsi((IntPtr)Module1.getKnobText(knob));            
        }
        public unsafe string GetKnobDescription(byte knob){
            return Marshal.PtrToStringAnsi((IntPtr)Module1.getKnobDescription(knob));            
        }

        public unsafe string GetKnobValue(byte knob){
            return Marshal.PtrToStringAnsi((IntPtr)Module1.getKnobValue(knob));            
        }

        public int GetKnobType(byte knob){
            return Module1.getKnobType(knob);
        }

        public unsafe string GetKnobEnum(byte knob){
            return Marshal.PtrToStringAnsi((IntPtr)Module1.getKnobEnum(knob));
        }
        

        /// <summary>
        /// The block from CTools is owned here, so it is released with Module1.delete right after
        /// setKnobValue returns. Freeing it earlier would hand the native side released memory.
        /// </summary>
        public unsafe void SetKnobValue(byte knob, string value){
            unsafe
            {
                sbyte* temp = CTools.ConvertStringToCharPtr(value);
                Module1.setKnobValue(knob, temp);
                Module1.delete((void*)temp);
            }
        }

        /// <summary>
        /// The argument order is delta then knob, the reverse of SetKnobValue, to match the native
        /// signature.
        /// </summary>
        public void RotateKnob(int delta, byte knob){  
             Module1.rotateKnob(delta, knob);
        }

        public int GetChannelNumber(){
            return Module1.getChannelNumber();
        }

        public int GetSetupNumber(){
            return Module1.getSetupNumber();
        }
    }
}
