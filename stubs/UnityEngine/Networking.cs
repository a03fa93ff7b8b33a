// Stand-in for Unity's UNet serialization (UnityEngine.Networking), not Unity: a little-endian
// byte writer and reader, and the sync list base that the weaver's code fills.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine.Networking
{
    public class NetworkWriter
    {
        readonly MemoryStream stream = new MemoryStream();
        readonly BinaryWriter writer;

        public NetworkWriter()
        {
            writer = new BinaryWriter(stream);
        }

        public byte[] ToArray() => stream.ToArray();

        public void Write(ushort value) => writer.Write(value);
        public void Write(int value) => writer.Write(value);
        public void Write(float value) => writer.Write(value);
        public void Write(bool value) => writer.Write(value);

        public void Write(Vector3 value)
        {
            Write(value.x);
            Write(value.y);
            Write(value.z);
        }

        public void Write(Quaternion value)
        {
            Write(value.x);
            Write(value.y);
            Write(value.z);
            Write(value.w);
        }

        /// <summary>Seven bits a byte, low first, the top bit set while more follow: 0 to 127 take one byte, 0xFFFFFFFF five.</summary>
        public void WritePackedUInt32(uint value)
        {
            // Unity's UNet writer packs differently: one byte up to 240, and a lead byte of 241 or
            // more above that. So from 128 up this stub's bytes differ from UNet's, and
            // ReadPackedUInt32 matches this writer, not UNet.
            while (value >= 0x80)
            {
                writer.Write((byte)(value | 0x80));
                value >>= 7;
            }
            writer.Write((byte)value);
        }
    }

    public class NetworkReader
    {
        readonly BinaryReader reader;

        public NetworkReader(byte[] buffer)
        {
            reader = new BinaryReader(new MemoryStream(buffer));
        }

        public ushort ReadUInt16() => reader.ReadUInt16();
        public int ReadInt32() => reader.ReadInt32();
        public float ReadSingle() => reader.ReadSingle();
        public bool ReadBoolean() => reader.ReadBoolean();
        public Vector3 ReadVector3() => new Vector3(ReadSingle(), ReadSingle(), ReadSingle());
        public Quaternion ReadQuaternion() => new Quaternion(ReadSingle(), ReadSingle(), ReadSingle(), ReadSingle());

        public uint ReadPackedUInt32()
        {
            uint value = 0;
            for (int shift = 0; ; shift += 7)
            {
                byte b = reader.ReadByte();
                value |= (uint)(b & 0x7F) << shift;
                if (b < 0x80)
                    return value;
            }
        }
    }

    public abstract class SyncListStruct<T> where T : struct
    {
        readonly List<T> items = new List<T>();

        public int Count => items.Count;
        public void Clear() => items.Clear();
        public void AddInternal(T item) => items.Add(item);
        public T GetItem(int index) => items[index];

        public abstract void SerializeItem(NetworkWriter writer, T item);
        public abstract T DeserializeItem(NetworkReader reader);
    }
}
