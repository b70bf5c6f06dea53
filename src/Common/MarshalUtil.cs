/*
 * Copies unmanaged memory into managed objects or structs. The single-item helpers call
 * Marshal.PtrToStructure and then DestroyStructure on the source, logging failures instead of
 * throwing. The array and collection helpers walk a contiguous block element by element through
 * those helpers, then free the whole block with FreeCoTaskMem.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Zentevik.LanmeBex.DataSDK.Common
{
	internal static class MarshalUtil
	{
		public static T PtrToClass<T>(IntPtr ptr) where T : class
		{
			T x = null;
			try 
			{
				Type type = typeof(T);
				x = (T) Marshal.PtrToStructure(ptr, type);
				// DestroyStructure releases unmanaged memory referenced by the source's fields
				// once they have been copied; the memory at ptr itself is not freed here.
				Marshal.DestroyStructure(ptr, type);
			}
			catch(Exception ex)
			{
				// Any failure is logged and null is returned, so callers check for null instead of
				// catching.
				TraceLog.LogError("Marshal pointer to class {0}, exception: {1}", typeof(T).Name, ex);
			}

			return x;
		}

        public static T? PtrToStruct<T>(IntPtr ptr) where T : struct
        {
            T? x = null;
            try 
            {
                Type type = typeof(T);
                x = (T?) Marshal.PtrToStructure(ptr, type);
				Marshal.DestroyStructure(ptr, type);
            }
            catch(Exception ex)
            {
                TraceLog.LogError("Marshal pointer to struct {0}, exception: {1}", typeof(T).Name, ex);
            }

            return x;
        }

		public static T[] PtrToClassArray<T>(IntPtr ptr, int n_elms) where T : class
		{
			List<T> l = new List<T>();
			PtrToClassCollection(ptr, n_elms, l);
			return l.ToArray();
		}

        public static T[] PtrToStructArray<T>(IntPtr ptr, int n_elms) where T : struct
        {
            List<T> l = new List<T>();
            PtrToStructCollection(ptr, n_elms, l);
            return l.ToArray();
        }

		public static int PtrToClassCollection<T>(IntPtr ptr, int n_elms, 
			System.Collections.Generic.ICollection<T> collection)
			where T : class
		{
			int count = 0;

			try
			{
				// Elements are read at Marshal.SizeOf intervals, so with a size of 12, element 2
				// is read at ptr + 24.
				int elm_size = Marshal.SizeOf(typeof(T));
				long ptr_val = ptr.ToInt64();

				for (int i = 0; i < n_elms; ++i)
				{
					// The offset is computed as a long so that i*elm_size cannot overflow an int.
					IntPtr v_ptr = new IntPtr(ptr_val + (long)i*elm_size);
					T v = PtrToClass<T>(v_ptr);
					if (v != null)
					{
						collection.Add(v);
						++count;
					}
					else
					{
						// A failed element is skipped, so the collection can end up with fewer
						// than n_elms items and later items shift down; the return value counts
						// only the items added.
						TraceLog.LogError("PtrToClassCollection of type {0}, failed at index {1} of {2}", typeof(T).Name, i, n_elms);
					}
				}
				
				// The block is released here after conversion, so the caller must not use or free
				// ptr afterwards, and it must have been allocated with CoTaskMem.
				Marshal.FreeCoTaskMem(ptr);
			}
			catch(Exception ex)
			{
				TraceLog.LogError("PtrToClassCollection of type {0}, exception: {1}", typeof(T).Name, ex);
			}

			return count;
		}

        public static int PtrToStructCollection<T>(IntPtr ptr, int n_elms, ICollection<T> collection)
            where T : struct
        {
            int count = 0;

            try
            {
                int elm_size = Marshal.SizeOf(typeof(T));
                long ptr_val = ptr.ToInt64();

                for (int i = 0; i < n_elms; ++i)
                {
                    IntPtr v_ptr = new IntPtr(ptr_val + (long)i*elm_size);
                    T? v = PtrToStruct<T>(v_ptr);
                    if (v.HasValue)
                    {
                        collection.Add(v.Value);
                        ++count;
                    }
                    else
                    {
                        TraceLog.LogError("PtrToStructCollection of type {0}, failed at index {1} of {2}", typeof(T).Name, i, n_elms);
                    }
                }
                
                Marshal.FreeCoTaskMem(ptr);
            }
            catch(Exception ex)
            {
                TraceLog.LogError("PtrToStructCollection of type {0}, exception: {1}", typeof(T).Name, ex);
            }

            return count;
        }
	}
}
