/*
 * Wraps one native object pointer held in a 16-byte block allocated through Module1.@new, built
 * either from an existing native object or from a QuadMeshRoot pointer. GetPointer hands out the
 * raw pointer, and op_MemberSelection turns it into a QuadMeshRoot pointer through Module1.cii.
 * Dispose, directly or through Dispose(bool), releases the block through Module1.cij and
 * Module1.delete, then clears the pointer.
 */
namespace Cognex.VisionPro.Implementation.Internal
{
    using Telviren.PointCloud;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;


    public sealed class PointCloudHandle : IDisposable
    {
        /// <summary>
        /// The handle owns this block; it is null after release or when allocation returned null.
        /// </summary>
        private unsafe NativeObject* mPtr;

        public unsafe PointCloudHandle(NativeObject* source)
        {
            NativeObject* pointer;
            // Requests 0x10 (16) bytes; a null result leaves mPtr null.
            NativeObject* memory = (NativeObject*) Module1.@new(0x10L);
            if (memory != null)
            {
                pointer = Module1.cil(memory);
            }
            else
            {
                pointer = null;
            }
            this.mPtr = pointer;
            Module1.dej(pointer, source);
        }

        public unsafe PointCloudHandle(QuadMeshRoot* root)
        {
            NativeObject* memory = (NativeObject*) Module1.@new(0x10L);
            // The flag stays false only if Module1.ckw throws, so the finally block frees the
            // 16-byte block in just that case, and the exception then propagates.
            bool constructed = false;
            NativeObject* pointer;
            try
            {
                if (memory != null)
                {
                    pointer = Module1.ckw(memory, root);
                    constructed = true;
                }
                else
                {
                    pointer = null;
                    constructed = true;
                }
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(memory, 0x10);
                }
            }
            this.mPtr = pointer;
        }

        public unsafe NativeObject* GetPointer()
        {
            return this.mPtr;
        }

        private unsafe void ReleaseNative()
        {
            NativeObject* pointer = this.mPtr;
            if (pointer != null)
            {
                Module1.cij(pointer);
                Module1.delete(pointer, 0x10);
                // Clearing the pointer makes a second Dispose skip the release instead of freeing
                // the block twice.
                this.mPtr = null;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            this.ReleaseNative();
        }

        [SpecialName]
        public unsafe QuadMeshRoot* op_MemberSelection()
        {
            // Module1.cii runs on every call; the result is not cached.
            return Module1.cii(this.mPtr);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
