/*
 * Provides a lazily created singleton plus static helpers for the byte protocol. StructToBytes and
 * BytesToStruct convert sequential-layout objects to and from raw bytes through a temporary
 * unmanaged buffer. The header-length methods report marshalled header sizes, and the bit helpers
 * read and write bit ranges inside a byte or ushort for packed message fields.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

public class ProtoManager
{
    static private ProtoManager m_instance;

    ProtoManager()
    {
    }

    /// <summary>
    /// Creates the instance on first access and returns that same object afterwards; the private
    /// constructor stops other code from making more.
    /// </summary>
    static public ProtoManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new ProtoManager();
            }

            return m_instance;
        }
    }

    /// <summary>
    /// The output length is the Marshal.SizeOf layout size, for example 11 bytes for an
    /// HP_change_event_t. The unmanaged buffer is freed in finally even if StructureToPtr throws.
    /// </summary>
    static public byte[] StructToBytes(object structObj)
    {
        //得到结构体的大小
        int size = Marshal.SizeOf(structObj);
        //创建byte数组
        byte[] bytes = new byte[size];
        //分配结构体大小的内存空间
        IntPtr structPtr = Marshal.AllocHGlobal(size);
        try
        {
            //将结构体拷到分配好的内存空间
            Marshal.StructureToPtr(structObj, structPtr, false);
            //从内存空间拷到byte数组
            Marshal.Copy(structPtr, bytes, 0, size);
        }
        finally
        {
            //释放内存空间
            Marshal.FreeHGlobal(structPtr);
        }
        //返回byte数组
        return bytes;
    }

    /// <summary>
    /// Returns null instead of throwing when fewer bytes than the type's size remain after
    /// startIndex, for example a 10-byte array read at index 0 as HP_change_event_t. Trailing extra
    /// bytes are ignored.
    /// </summary>
    static public object BytesToStruct(byte[] bytes, int startIndex, Type type)
    {
        //得到结构体的大小
        int size = Marshal.SizeOf(type);
        //byte数组长度小于结构体的大小
        if (size > bytes.Length - startIndex)
        {
            //返回空
            return null;
        }
        //分配结构体大小的内存空间
        IntPtr structPtr = Marshal.AllocHGlobal(size);
        //将byte数组拷到分配好的内存空间
        Marshal.Copy(bytes, startIndex, structPtr, size);
        //将内存空间转换为目标结构体
        object obj = Marshal.PtrToStructure(structPtr, type);
        //释放内存空间
        Marshal.FreeHGlobal(structPtr);
        //返回结构体
        return obj;
    }

    static public int GetPCHeaderLen()
    {
        return Marshal.SizeOf(typeof(ProtoClientHeader));
    }

    static public int GetV3HeaderLen()
    {
        return Marshal.SizeOf(typeof(ProtoV3Header));
    }

    /// <summary>
    /// 从一个BYTE中获取相应的BIT位，BIT0为最低位
    /// </summary>
    /// <param name="srcValue">字节原始值</param>
    /// <param name="bitIndex">起始BIT位置</param>
    /// <param name="bitLen">BIT位数</param>
    /// <returns>返回在比特位的值，该值以BYTE的格式返回</returns>
    public static byte GetBitValue(byte srcValue, byte bitIndex, byte bitLen)
    {
        // 创建一个用于掩码的值，用于提取需要的位
        byte mask = 1;
        // Builds a mask of bitLen ones: bitLen 2 gives 0b11 and bitLen 5 gives 0x1F, while bitLen
        // 0 leaves the mask at 1. Example: srcValue 0xB4, bitIndex 6, bitLen 2 gives (0xB4 >> 6) &
        // 3 = 2.
        for (int i = 0; i < bitLen - 1; i++)
        {
            mask = (byte)((mask << 1) + 1);
        }
        return (byte)((srcValue >> bitIndex) & mask);
    }


    /// <summary>
    /// 将一个byte中某个位置的值设为指定的值
    /// </summary>
    /// <param name="srcValue">字节原始值</param>
    /// <param name="setValue">设置值</param>
    /// <param name="bitIndex">起始BIT位置</param>
    /// <param name="bitLen">BIT位数</param>
    public static void SetBitValue(ref byte srcValue, byte setValue, byte bitIndex, byte bitLen)
    {
        // 创建一个用于掩码的值，用于清除需要修改的位
        byte mask = 1;
        for (int i = 0; i < bitLen - 1; i++)
        {
            mask = (byte)((mask << 1) + 1);
        }
        // The shifted and inverted mask clears only the target bits; bitIndex 6 with bitLen 2
        // gives 0x3F. setValue is ORed in unmasked, so it must fit in bitLen bits.
        mask = (byte)~(mask << bitIndex);
        // 使用按位与操作清除目标位
        srcValue &= mask;
        // 使用按位或操作设置新的位值
        srcValue |= (byte)(setValue << bitIndex);
    }


    public static ushort GetBitValueFromUInt16(ushort srcValue, byte bitIndex, byte bitLen)
    {
        if (bitIndex + bitLen > 16)
        {
            throw new Exception("GetBitValueFromUInt16: Error");
        }
        // 取出原始值
        ushort _value = srcValue;

        // 先左移去掉请求位以上的高位，再右移把请求的位对齐到最低位
        int newValue = _value << (16 - (bitIndex + bitLen));
        // Masking to 16 bits drops everything above the range, and the final shift by 16 - bitLen
        // aligns the range to bit 0. Example: 0xA123 with bitIndex 4 and bitLen 4 shifts left by 8
        // to 0x2300, then right by 12 to give 2.
        newValue = newValue & 0xFFFF;
        return Convert.ToUInt16(newValue >> (16 - (bitIndex + bitLen) + bitIndex));
    }


    /// <summary>
    /// Uses the same clear-then-OR steps as SetBitValue on 16 bits, with no range check; bitIndex
    /// 12 with bitLen 4 clears using 0x0FFF.
    /// </summary>
    public static void SetBitValueFromUInt16(ref ushort srcValue, ushort setValue, byte bitIndex, byte bitLen)
    {
        // 创建一个用于掩码的值，用于清除需要修改的位
        ushort mask = 1;
        for (int i = 0; i < bitLen - 1; i++)
        {
            mask = (ushort)((mask << 1) + 1);
        }
        mask = (ushort)~(mask << bitIndex);
        // 使用按位与操作清除目标位
        srcValue &= mask;
        // 使用按位或操作设置新的位值
        srcValue |= (ushort)(setValue << bitIndex);
    }


}
