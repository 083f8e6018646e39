/*
 * Gives a keyer's wipe a flat set of IProperty getters, each indexing the device state by a fixed
 * E_PID. The keys match those that Wipe spreads over its Pattern, Position, Rotation and Aspect
 * views, but here they all sit on one object.
 */
using Devices.CplParameters;
using SharedEnums;

namespace Devices
{
    public class KeyerWipe : DeviceBase
    {
        private E_DID _did;
        /// <summary>
        /// Holds the object the base State property returned during construction; every getter
        /// below indexes this reference rather than calling State again.
        /// </summary>
        private DeviceState _state;

	    public IProperty Pattern	            { get { return _state[E_PID.wipePattern];     } }
	    public IProperty AspectOn               { get { return _state[E_PID.wipeAspect];      } }
	    public IProperty AspectRatio            { get { return _state[E_PID.wipeAspectRatio]; } }

	    public IProperty PositionerMode         { get { return _state[E_PID.wipePosMode];  } }
	    public IProperty Horizontal             { get { return _state[E_PID.wipePosHoriz]; } }
	    public IProperty Vertical               { get { return _state[E_PID.wipePosVert];  } }

	    public IProperty RotationMode           { get { return _state[E_PID.wipeRotMode];    } }
	    public IProperty RotationOn             { get { return _state[E_PID.wipeRot];        } }
	    public IProperty RotationSpeed          { get { return _state[E_PID.wipeRotSpeed];   } }
	    public IProperty RotationAngle          { get { return _state[E_PID.wipeRotAngle];   } }
	    public IProperty RotationMagnitude      { get { return _state[E_PID.wipeRotMagn];    } }
        
        internal KeyerWipe(string Name, E_DID DID) : base(Name, DID) 
        {
            this._did = DID;
            this._state = State;
        }
    }
}
