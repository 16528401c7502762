/*
 * Declares a managed COM view of a native Direct3D 9 device so .NET code can call it directly
 * through its virtual table. Each member maps by position to one native slot, so declaration
 * order, not name, decides which native function a call reaches. Most parameters are raw IntPtr
 * values: callers allocate and lay out the native structures, and they receive interface pointers
 * the runtime does not track. The device keeps state across calls: render, texture, sampler and
 * shader settings persist until changed. Drawing is bracketed by BeginScene and EndScene before
 * Present.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS.UI.WPF
{
    /// <summary>
    /// The Guid identifies the native interface, and the IUnknown layout makes the runtime supply
    /// the first three slots, so TestCooperativeLevel lands in slot three.
    /// </summary>
    [ComImport, Guid("D0223B96-BF7A-43fd-92BD-A43B0D82B9EB"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IDirect3DDevice9
    {
        //HRESULT QueryInterface(REFIID iid, LPVOID* ppv) (inherited);
        //ULONG AddRef(void) (inherited);
        //ULONG Release(void) (inherited);

        [PreserveSig]
        int TestCooperativeLevel();

        /// <summary>
        /// PreserveSig is required because the native method returns a byte count, not a status
        /// code; without it, the runtime would read that count as an HRESULT.
        /// </summary>
        [PreserveSig]
        uint GetAvailableTextureMem();

        int EvictManagedResources();

        /// <summary>
        /// The returned pointer is a raw reference the runtime never releases, so the caller must
        /// call Marshal.Release once it is done.
        /// </summary>
        int GetDirect3D([Out] out IntPtr ppD3D9);

        /// <summary>
        /// The caller passes a buffer it allocated at the native structure size; the device fills
        /// it in place.
        /// </summary>
        int GetDeviceCaps([Out] IntPtr pCaps);

        int GetDisplayMode(UInt32 iSwapChain, [Out] IntPtr pMode);

        int GetCreationParameters([Out] IntPtr pParameters);
        
        int SetCursorProperties(UInt32 XHotSpot, UInt32 YHotSpot, IntPtr pCursorBitmap);

        void SetCursorPosition(Int32 X, Int32 Y, UInt32 Flags);

        int ShowCursor(Int32 bShow);

        int CreateAdditionalSwapChain(IntPtr pPresentationParameters, [Out] out IntPtr pSwapChain);

        int GetSwapChain(UInt32 iSwapChain, [Out] out IntPtr pSwapChain);

        /// <summary>
        /// The count bounds the iSwapChain arguments elsewhere: with 2 swap chains, only indices 0
        /// and 1 are valid for GetSwapChain or GetBackBuffer.
        /// </summary>
        [PreserveSig]
        UInt32 GetNumberOfSwapChains();

        /// <summary>
        /// Resources created in the default pool must be released before this call succeeds;
        /// TestCooperativeLevel indicates when a reset is needed.
        /// </summary>
        int Reset(IntPtr pPresentationParameters);

        int Present(IntPtr pSourceRect, IntPtr pDestRect, IntPtr hDestWindowOverride, IntPtr pDirtyRegion);

        /// <summary>
        /// Index 0 is the first back buffer; the returned surface carries a reference that the
        /// caller must release.
        /// </summary>
        int GetBackBuffer(UInt32 iSwapChain, UInt32 iBackBuffer, UInt32 Type, [Out] out IntPtr ppBackBuffer);

        int GetRasterStatus(UInt32 iSwapChain, [Out] IntPtr pRasterStatus);

        int SetDialogBoxMode(Int32 bEnableDialogs);

        void SetGammaRamp(UInt32 iSwapChain, UInt32 Flags, IntPtr pRamp);

        void GetGammaRamp(UInt32 iSwapChain, IntPtr pRamp);

        /// <summary>
        /// Usage, Format and Pool are raw native enum values passed as integers; IntPtr.Zero for
        /// pSharedHandle requests an unshared resource.
        /// </summary>
        int CreateTexture(UInt32 Width, UInt32 Height, UInt32 Levels, UInt32 Usage, UInt32 Format, UInt32 Pool, [Out] out IntPtr ppTexture, IntPtr pSharedHandle);

        int CreateVolumeTexture(UInt32 Width, UInt32 Height, UInt32 Depth, UInt32 Levels, UInt32 Usage, UInt32 Format, UInt32 Pool, [Out] out IntPtr ppVolumeTexture, IntPtr pSharedHandle);

        int CreateCubeTexture(UInt32 EdgeLength, UInt32 Levels, UInt32 Usage, UInt32 Format, UInt32 Pool, [Out] out IntPtr ppCubeTexture, IntPtr pSharedHandle);
        
        int CreateVertexBuffer(UInt32 Length, UInt32 Usage, UInt32 FVF, UInt32 Pool, [Out] out IntPtr ppVertexBuffer, IntPtr pSharedHandle);

        int CreateIndexBuffer(UInt32 Length, UInt32 Usage, UInt32 Format, UInt32 Pool, [Out] out IntPtr ppIndexBuffer, IntPtr pSharedHandle);

        /// <summary>
        /// Lockable is a 32-bit integer to match the native BOOL width, so any nonzero value means
        /// true.
        /// </summary>
        int CreateRenderTarget(UInt32 Width, UInt32 Height, UInt32 Format, UInt32 MultiSample, UInt32 MultisampleQuality, Int32 Lockable, [Out] out IntPtr ppSurface, IntPtr pSharedHandle);

        int CreateDepthStencilSurface(UInt32 Width, UInt32 Height, UInt32 Format, UInt32 MultiSample, UInt32 MultisampleQuality, Int32 Discard, [Out] out IntPtr ppSurface, IntPtr pSharedHandle);

        int UpdateSurface(IntPtr pSourceSurface, IntPtr pSourceRect, IntPtr pDestinationSurface, IntPtr pDestPoint);

        int UpdateTexture(IntPtr pSourceTexture, IntPtr pDestinationTexture);

        int GetRenderTargetData(IntPtr pRenderTarget, IntPtr pDestSurface);

        int GetFrontBufferData(UInt32 iSwapChain, IntPtr pDestSurface);

        int StretchRect(IntPtr pSourceSurface, IntPtr pSourceRect, IntPtr pDestSurface, IntPtr pDestRect, UInt32 Filter);

        int ColorFill(IntPtr pSurface, IntPtr pRect, UInt32 color);

        int CreateOffscreenPlainSurface(UInt32 Width, UInt32 Height, UInt32 Format, UInt32 Pool, [Out] out IntPtr ppSurface, IntPtr pSharedHandle);

        int SetRenderTarget(UInt32 RenderTargetIndex, IntPtr pRenderTarget);

        int GetRenderTarget(UInt32 RenderTargetIndex, [Out] out IntPtr ppRenderTarget);

        int SetDepthStencilSurface(IntPtr pNewZStencil);

        int GetDepthStencilSurface([Out] out IntPtr ppZStencilSurface);

        /// <summary>
        /// Draw calls are only valid between BeginScene and EndScene, and Present should follow
        /// EndScene for the frame to appear.
        /// </summary>
        int BeginScene();

        int EndScene();

        /// <summary>
        /// With Count 0 and pRects IntPtr.Zero, the whole viewport is cleared; Z is a depth value
        /// in the range 0 to 1.
        /// </summary>
        int Clear(UInt32 Count, IntPtr pRects, UInt32 Flags, UInt32 Color, Single Z, UInt32 Stencil);

        int SetTransform(UInt32 State, IntPtr pMatrix);

        int GetTransform(UInt32 State, IntPtr pMatrix);

        int MultiplyTransform(UInt32 State, IntPtr pMatrix);

        int SetViewport(IntPtr pViewport);

        int GetViewport(IntPtr pViewport);

        int SetMaterial(IntPtr pMaterial);

        int GetMaterial(IntPtr pMaterial);

        int SetLight(UInt32 Index, IntPtr light);

        int GetLight(UInt32 Index, IntPtr light);

        int LightEnable(UInt32 Index, Int32 Enable);

        int GetLightEnable(UInt32 Index, IntPtr pEnable);

        int SetClipPlane(UInt32 Index, IntPtr pPlane);

        int GetClipPlane(UInt32 Index, IntPtr pPlane);

        /// <summary>
        /// The value stays on the device for every later draw until it is set again, or until a
        /// state block that captured it is applied.
        /// </summary>
        int SetRenderState(UInt32 State, UInt32 Value);

        int GetRenderState(UInt32 State, IntPtr pValue);

        int CreateStateBlock(UInt32 Type, [Out] out IntPtr ppSB);

        /// <summary>
        /// Calls between BeginStateBlock and EndStateBlock are recorded into the block returned by
        /// EndStateBlock, so the two must be paired.
        /// </summary>
        int BeginStateBlock();

        int EndStateBlock([Out] out IntPtr ppSB);

        int SetClipStatus(IntPtr pClipStatus);

        int GetClipStatus(IntPtr pClipStatus);

        int GetTexture(UInt32 Stage, [Out] out IntPtr ppTexture);

        int SetTexture(UInt32 Stage, IntPtr pTexture);

        int GetTextureStageState(UInt32 Stage, UInt32 Type, IntPtr pValue);

        int SetTextureStageState(UInt32 Stage, UInt32 Type, UInt32 Value);

        int GetSamplerState(UInt32 Sampler, UInt32 Type, IntPtr pValue);

        int SetSamplerState(UInt32 Sampler, UInt32 Type, UInt32 Value);

        int ValidateDevice(IntPtr pNumPasses);

        int SetPaletteEntries(UInt32 PaletteNumber, IntPtr pEntries);

        int GetPaletteEntries(UInt32 PaletteNumber, IntPtr pEntries);

        int SetCurrentTexturePalette(UInt32 PaletteNumber);

        int GetCurrentTexturePalette(IntPtr PaletteNumber);

        int SetScissorRect(IntPtr pRect);

        int GetScissorRect(IntPtr pRect);

        int SetSoftwareVertexProcessing(Int32 bSoftware);

        int GetSoftwareVertexProcessing();

        int SetNPatchMode(Single nSegments);

        Single GetNPatchMode();

        int DrawPrimitive(UInt32 PrimitiveType, UInt32 StartVertex, UInt32 PrimitiveCount);

        /// <summary>
        /// BaseVertexIndex is signed because it is added to every index before the vertex is
        /// fetched: index 5 with a base of 100 reads vertex 105, and a negative base shifts indices
        /// down.
        /// </summary>
        int DrawIndexedPrimitive(UInt32 y, Int32 BaseVertexIndex, UInt32 MinVertexIndex, UInt32 NumVertices, UInt32 startIndex, UInt32 primCount);

        /// <summary>
        /// Vertex data is read straight from caller memory, so it must stay valid for the call. For
        /// example, a triangle list with 2 primitives reads 6 vertices, each VertexStreamZeroStride
        /// bytes apart.
        /// </summary>
        int DrawPrimitiveUP(UInt32 PrimitiveType, UInt32 PrimitiveCount, IntPtr pVertexStreamZeroData, UInt32 VertexStreamZeroStride);

        int DrawIndexedPrimitiveUP(UInt32 PrimitiveType, UInt32 MinVertexIndex, UInt32 NumVertices, UInt32 PrimitiveCount, IntPtr pIndexData, UInt32 IndexDataFormat, IntPtr pVertexStreamZeroData, UInt32 VertexStreamZeroStride);

        int ProcessVertices(UInt32 SrcStartIndex, UInt32 DestIndex, UInt32 VertexCount, IntPtr pDestBuffer, IntPtr pVertexDecl, UInt32 Flags);

        int CreateVertexDeclaration(IntPtr pVertexElements, [Out] out IntPtr ppDecl);

        int SetVertexDeclaration(IntPtr pDecl);

        int GetVertexDeclaration([Out] out IntPtr ppDecl);

        int SetFVF(UInt32 FVF);

        int GetFVF(IntPtr pFVF);

        int CreateVertexShader(IntPtr pFunction, [Out] out IntPtr ppShader);

        int SetVertexShader(IntPtr pShader);

        int GetVertexShader([Out] out IntPtr ppShader);

        /// <summary>
        /// Vector4fCount counts four-component registers, not floats: a count of 2 starting at
        /// register 10 writes registers 10 and 11 from 8 floats, or 32 bytes.
        /// </summary>
        int SetVertexShaderantF(UInt32 StartRegister, IntPtr pantData, UInt32 Vector4fCount);

        int GetVertexShaderantF(UInt32 StartRegister, IntPtr pantData, UInt32 Vector4fCount);

        int SetVertexShaderantI(UInt32 StartRegister, IntPtr pantData, UInt32 Vector4iCount);

        int GetVertexShaderantI(UInt32 StartRegister, IntPtr pantData, UInt32 Vector4iCount);

        int SetVertexShaderantB(UInt32 StartRegister, IntPtr pantData, UInt32 BoolCount);

        int GetVertexShaderantB(UInt32 StartRegister, IntPtr pantData, UInt32 BoolCount);

        /// <summary>
        /// Stride is the byte distance between consecutive vertices, and OffsetInBytes is where the
        /// first vertex starts within the buffer.
        /// </summary>
        int SetStreamSource(UInt32 StreamNumber, IntPtr pStreamData, UInt32 OffsetInBytes, UInt32 Stride);

        int GetStreamSource(UInt32 StreamNumber, [Out] out IntPtr ppStreamData, IntPtr pOffsetInBytes, IntPtr pStride);

        int SetStreamSourceFreq(UInt32 StreamNumber, UInt32 Setting);

        int GetStreamSourceFreq(UInt32 StreamNumber, IntPtr pSetting);

        int SetIndices(IntPtr pIndexData);

        int GetIndices([Out] out IntPtr ppIndexData);

        int CreatePixelShader(IntPtr pFunction, [Out] out IntPtr ppShader);

        int SetPixelShader(IntPtr pShader);

        int GetPixelShader([Out] out IntPtr ppShader);

        /// <summary>
        /// These mirror the vertex-shader register setters above, but target pixel-shader
        /// registers, with the same counting in whole registers.
        /// </summary>
        int SetPixelShaderantF(UInt32 StartRegister, IntPtr pantData, UInt32 Vector4fCount);

        int GetPixelShaderantF(UInt32 StartRegister, IntPtr pantData, UInt32 Vector4fCount);

        int SetPixelShaderantI(UInt32 StartRegister, IntPtr pantData, UInt32 Vector4iCount);

        int GetPixelShaderantI(UInt32 StartRegister, IntPtr pantData, UInt32 Vector4iCount);

        int SetPixelShaderantB(UInt32 StartRegister, IntPtr pantData, UInt32 BoolCount);

        int GetPixelShaderantB(UInt32 StartRegister, IntPtr pantData, UInt32 BoolCount);

        int DrawRectPatch(UInt32 Handle, IntPtr pNumSegs, IntPtr pRectPatchInfo);

        int DrawTriPatch(UInt32 Handle, IntPtr pNumSegs, IntPtr pTriPatchInfo);

        int DeletePatch(UInt32 Handle);

        /// <summary>
        /// Like the other out pointers, the query comes back holding a reference that the caller
        /// must release.
        /// </summary>
        int CreateQuery(UInt32 Type, [Out] out IntPtr ppQuery);
        //Direct3D 9Ex only 
        int SetConvolutionMonoKernel(UInt32 width, UInt32 height, IntPtr rows, IntPtr columns);
        /// <summary>
        /// These members take successive slots after CreateQuery, so adding, removing or reordering
        /// any declaration above shifts them onto the wrong native functions.
        /// </summary>
        int ComposeRects(IntPtr pSrc, IntPtr pDst, IntPtr pSrcRectDescs, UInt32 NumRects, IntPtr pDstRectDescs, UInt32 Operation, Int32 Xoffset, Int32 Yoffset);
        /// <summary>
        /// dwFlags extends Present; the first four arguments keep the same meaning as in Present.
        /// </summary>
        int PresentEx(IntPtr pSourceRect, IntPtr pDestRect, IntPtr hDestWindowOverride, IntPtr pDirtyRegion, UInt32 dwFlags);
        int GetGPUThreadPriority(IntPtr pPriority);
        int SetGPUThreadPriority(Int32 Priority);
        int WaitForVBlank(UInt32 iSwapChain);
        /// <summary>
        /// pResourceArray is declared as an out pointer, so the marshaler writes back through it
        /// rather than passing a caller-built array.
        /// </summary>
        int CheckResourceResidency(out IntPtr pResourceArray, Int32 NumResources);
        /// <summary>
        /// MaxLatency caps how many frames may be queued ahead of display.
        /// </summary>
        int SetMaximumFrameLatency(UInt32 MaxLatency);
        int GetMaximumFrameLatency(IntPtr pMaxLatency);
        int CheckDeviceState(IntPtr hDestinationWindow);
        int CreateRenderTargetEx(UInt32 Width, UInt32 Height, UInt32 Format, UInt32 MultiSample, UInt32 MultisampleQuality, Int32 Lockable, out IntPtr ppSurface, IntPtr pSharedHandle, UInt32 Usage);
        int CreateOffscreenPlainSurfaceEx(UInt32 Width, UInt32 Height, UInt32 Format, UInt32 Pool, out IntPtr ppSurface, IntPtr pSharedHandle, UInt32 Usage);
        int CreateDepthStencilSurfaceEx(UInt32 Width, UInt32 Height, UInt32 Format, UInt32 MultiSample, UInt32 MultisampleQuality, Int32 Discard, out IntPtr ppSurface, IntPtr pSharedHandle, UInt32 Usage);
        /// <summary>
        /// pFullscreenDisplayMode is only meaningful for fullscreen presentation; windowed callers
        /// pass IntPtr.Zero.
        /// </summary>
        int ResetEx(IntPtr pPresentationParameters, IntPtr pFullscreenDisplayMode);
        int GetDisplayModeEx(UInt32 iSwapChain, IntPtr pMode, IntPtr pRotation);

    }
}
