// Stand-in for Managed DirectX (Microsoft.DirectX): the exception the game catches.
using System;

namespace Microsoft.DirectX
{
    public class DirectXException : Exception
    {
    }
}
