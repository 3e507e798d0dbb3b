using System;

namespace ObtaTia.DocumentLibrary
{
    /// <summary>
    /// A buffer for secret bytes (keys) that is overwritten with zeros when it is replaced or
    /// disposed.
    /// </summary>
    public class ErasableData : IDisposable
    {
        private byte[] _Data;

        public ErasableData(int size)
        {
            _Data = new byte[size];
        }

        public byte[] Data
        {
            get { return _Data; }
            set
            {
                if (_Data != null && !ReferenceEquals(_Data, value))
                    Array.Clear(_Data, 0, _Data.Length);
                _Data = value;
            }
        }

        public void Dispose()
        {
            if (_Data != null)
                Array.Clear(_Data, 0, _Data.Length);
        }
    }
}
