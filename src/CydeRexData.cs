/*
 * Holds one acquisition frame of float samples in the base class byte buffer and unpacks it by
 * channel. GetAllChannels calls GetData once per channel and returns a list of float arrays, where
 * each float is rebuilt from four consecutive bytes in the machine's byte order.
 */
using System;

using RaltaLia.Acq;

namespace RaltaLia.Instruments.CydeRex
{
	[Serializable()]
	internal class CydeRexData : LVAcqData
	{
		private const int NB_BYTES = (sizeof(float) * CydeRexDevice.NB_DATA_PER_CHANNEL);

		//Constructor
		public CydeRexData()
            : base((LVAcqDataType)LVAcqDataTypeOffset.CYDEREX, NB_BYTES)
		{
		}
		
		/// <summary>
		/// The copy gets its own new buffer, and the bytes are copied into it, so changing the
		/// clone does not touch this frame.
		/// </summary>
		public override object Clone() 
		{
			CydeRexData fp = new CydeRexData();
			mData.CopyTo(fp.mData, 0);
			return fp;
		}
		
        public System.Collections.ArrayList GetAllChannels()
		{
            System.Collections.ArrayList list = new System.Collections.ArrayList();
			for(int i = 0;i < CydeRexDevice.NB_CHANNEL; i++)
			{
				list.Add(GetData(i));
			}
			return list;
		}

		unsafe private float[] GetData(int channel)
		{
			int location;
			float data = 0.0f;
			short nbBlock = CydeRexDevice.NB_DATA_PER_CHANNEL;
			float[] values = new float[nbBlock];

			// An out-of-range channel returns an array of zeros of the normal length instead of
			// throwing.
			if (channel < CydeRexDevice.NB_CHANNEL)
			{
				for (int i = 0; i < nbBlock; i++)
				{
					// Channels follow one another, each using 4 bytes per sample. For example,
					// sample 3 of channel 2 starts at byte 12 + 2 * 4 * NB_DATA_PER_CHANNEL.
					location = (sizeof(float) * i) + (channel * sizeof(float) * CydeRexDevice.NB_DATA_PER_CHANNEL);
					float * dataPtr = &data;
					byte * byteDataPtr = (byte*) dataPtr;
					*(Byte*) byteDataPtr++ = mData[location + 0];
					*(Byte*) byteDataPtr++ = mData[location + 1];
					*(Byte*) byteDataPtr++ = mData[location + 2];
					*(Byte*) byteDataPtr++ = mData[location + 3];
					values.SetValue(data, i);
				}
			}
			return values;
		}
	}
}
