// Stand-in for the C runtime's heap (operator new/delete, malloc/free, _msize) and its string and memory functions:
// every block comes from one region mapped below 2 GB, so that the decompiled 32-bit code can keep its pointers in an int.
using System;
using System.Runtime.InteropServices;

public static unsafe partial class Crt
{
	const long RegionBase = 0x20000000;
	const long RegionSize = 0x10000000;
	const int PROT_READ_WRITE = 3, MAP_PRIVATE_ANONYMOUS = 0x22, MAP_FIXED_NOREPLACE = 0x100000;

	[DllImport("libc", SetLastError = true)]
	static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);

	static readonly object sync = new object();
	static byte* regionStart;
	static byte* top;
	static byte* end;
	// free blocks: address of the block's header -> its size (header included)
	static readonly System.Collections.Generic.SortedDictionary<long, uint> freeBlocks = new System.Collections.Generic.SortedDictionary<long, uint>();

	static void Map()
	{
		for (long hint = RegionBase; hint < 0x70000000; hint += RegionSize)
		{
			IntPtr p = mmap((IntPtr)hint, (UIntPtr)(ulong)RegionSize, PROT_READ_WRITE, MAP_PRIVATE_ANONYMOUS | MAP_FIXED_NOREPLACE, -1, IntPtr.Zero);
			if ((long)p == hint)
			{
				regionStart = top = (byte*)p;
				end = regionStart + RegionSize;
				return;
			}
		}
		throw new OutOfMemoryException("no address space below 2 GB for the native heap");
	}

	public static void* malloc(uint size)
	{
		uint need = (size + 16 + 15) & ~15u;
		lock (sync)
		{
			if (regionStart == null)
				Map();
			foreach (var block in freeBlocks)
			{
				if (block.Value < need)
					continue;
				freeBlocks.Remove(block.Key);
				byte* b = (byte*)block.Key;
				if (block.Value - need >= 32)
					freeBlocks.Add(block.Key + need, block.Value - need);
				else
					need = block.Value;
				return Fill(b, need, size);
			}
			if (top + need > end)
				return null;
			byte* p = top;
			top += need;
			return Fill(p, need, size);
		}
	}

	static void* Fill(byte* b, uint blockSize, uint size)
	{
		*(uint*)b = blockSize;
		*(uint*)(b + 4) = size;
		// Every block comes back zero-filled here, which C's malloc does not promise.
		for (uint i = 16; i < blockSize; i++)
			b[i] = 0;
		return b + 16;
	}

	public static void free(void* p)
	{
		if (p == null)
			return;
		byte* b = (byte*)p - 16;
		lock (sync)
		{
			if (b < regionStart || b >= top)
				return;
			freeBlocks[(long)b] = *(uint*)b;
		}
	}

	public static uint _msize(void* p)
	{
		return *(uint*)((byte*)p - 12);
	}

	public static void* realloc(void* p, uint size)
	{
		if (p == null)
			return malloc(size);
		// This realloc always moves to a new block and frees the old one, while the C runtime may
		// grow a block in place and return the same pointer.
		void* n = malloc(size);
		if (n != null)
		{
			uint old = _msize(p);
			Buffer.MemoryCopy(p, n, size, old < size ? old : size);
			free(p);
		}
		return n;
	}

	public static void* @new(uint size)
	{
		void* p = malloc(size);
		if (p == null)
			throw new OutOfMemoryException();
		return p;
	}

	public static void delete(void* p)
	{
		free(p);
	}

	// operator new[]
	public static void* NewArray(uint size)
	{
		return @new(size);
	}

	// operator delete[]
	public static void DeleteArray(void* p)
	{
		free(p);
	}

	public static void* memcpy(void* dst, void* src, uint count)
	{
		Buffer.MemoryCopy(src, dst, count, count);
		return dst;
	}

	public static void* memmove(void* dst, void* src, uint count)
	{
		byte* d = (byte*)dst, s = (byte*)src;
		if (d < s)
			for (uint i = 0; i < count; i++)
				d[i] = s[i];
		else
			for (uint i = count; i > 0; i--)
				d[i - 1] = s[i - 1];
		return dst;
	}

	public static void* memset(void* dst, int c, uint count)
	{
		byte* d = (byte*)dst;
		for (uint i = 0; i < count; i++)
			d[i] = (byte)c;
		return dst;
	}

	public static uint strlen(sbyte* s)
	{
		sbyte* p = s;
		while (*p != 0)
			p++;
		return (uint)(p - s);
	}

	public static uint wcslen(ushort* s)
	{
		ushort* p = s;
		while (*p != 0)
			p++;
		return (uint)(p - s);
	}

	public static ushort* wcscpy(ushort* dst, ushort* src)
	{
		ushort* d = dst;
		while ((*d++ = *src++) != 0)
		{
		}
		return dst;
	}

	public static ushort* wcscat(ushort* dst, ushort* src)
	{
		wcscpy(dst + wcslen(dst), src);
		return dst;
	}

	public static int wcscmp(ushort* s1, ushort* s2)
	{
		while (*s1 != 0 && *s1 == *s2)
		{
			s1++;
			s2++;
		}
		return *s1 - *s2;
	}

	public static ushort* wcschr(ushort* s, ushort c)
	{
		for (; *s != c; s++)
			if (*s == 0)
				return null;
		return s;
	}
}
