/*
 * Declares an empty serializable connection class with no members.
 */
using System;

namespace MatrixComms
{
    [Serializable]
    class SerialConnection
    {
    }
}
