/*
 * Base type for interceptable classes; deriving from MarshalByRefObject lets RealProxy wrap it.
 */
using System;

namespace ZendaNoFramework
{
    public class DCObject : MarshalByRefObject , IDCObject
    {
        public IDCContainer DC { get; set; }
    }
}
