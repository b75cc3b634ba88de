/*
 * Declares a serializable connection class that has no members.
 */
using System;

namespace MatrixComms
{
    [Serializable]
    class TCPIPConnection
    {
    }
}
