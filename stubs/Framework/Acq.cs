// Stand-in for the host framework's acquisition types (RaltaLia.Acq, RaltaLia.AcqInterfaces).
using System;

namespace RaltaLia.Acq
{
    public enum LVAcqDataType { }

    /// <summary>Offsets of the data types of the instrument modules.</summary>
    public enum LVAcqDataTypeOffset { CYDEREX = 0x4D00 }

    /// <summary>A typed block of bytes received from a device.</summary>
    [Serializable()]
    public class LVAcqData : ICloneable
    {
        protected byte[] mData;

        public LVAcqData(LVAcqDataType type, int size)
        {
            DataType = type;
            mData = new byte[size];
        }

        public LVAcqDataType DataType { get; private set; }

        /// <summary>The bytes of the block (the device's frame is copied into it).</summary>
        public byte[] Data
        {
            get { return mData; }
        }

        public virtual object Clone()
        {
            LVAcqData copy = new LVAcqData(DataType, mData.Length);
            mData.CopyTo(copy.mData, 0);
            return copy;
        }
    }
}

namespace RaltaLia.AcqInterfaces
{
    /// <summary>The host's factory of acquisition objects.</summary>
    public interface IFactory
    {
        /// <summary>The instance of the given interface for module index; null when none.</summary>
        object GetMultiInstanceOf(Type type, int index);
    }
}
