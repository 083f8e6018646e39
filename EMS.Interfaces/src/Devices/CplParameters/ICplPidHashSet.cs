/*
 * Declares a set of PID/DID pairs. Add takes a pair as a tuple, an IProperty or two enums,
 * AddRange takes properties, and Contain tests one property.
 */
using System;
using System.Collections.Generic;
using SharedEnums;

namespace EMS.Interfaces.Devices.CplParameters
{
    public interface ICplPidHashSet
    {
        bool Add(Tuple<E_PID, E_DID> pidAndDid);

        bool Add(IProperty property);

        bool Add(E_PID pid, E_DID deviceID);

        bool AddRange(IEnumerable<IProperty> properties);

        bool Contain(IProperty property);

        void Clear();
    }
}
