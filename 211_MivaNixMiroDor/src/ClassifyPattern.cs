using Rbbt = Cognex.Rbbt;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using MivaNix.Meta;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;

namespace MivaNix.MiroDor
{
    public sealed class ClassifyPattern: ChangedEventShareableBase,  IObject
    {
        private InteropHandle _interopHandle;

        public const long SfImages = 1L;
        public const long SfRegion = 2L;
        public const long SfClasses = 4L;
        public const long SfLabeledImages = 8L;
        public const long SfTrained = 16L;
        public const long SfTrainResult = 32L;
        public const long SfPredictedResults = 64L;
        public const long SfSelectedLabeledImage = 128L;
        public const long SfSelectedUnlabeledImage = 256L;
        public const long SfClassProcessMode = 512L;

        /// <inheritdoc />
        public override IInteropHandle Handle => _interopHandle;

        public ClassifyPattern()
        {
            InstanceData res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_Construct_(out var res_native);
            res.ThrowIfError();
            _interopHandle = new InteropHandle(res_native);
        }

        internal ClassifyPattern(Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(
                        Handle,
                        0L,
                        value);
            }
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<ChangedEventArgs>(
                        Handle,
                        0L,
                        value);
            }
        }
        public IRegion Region
	{
		get
		{
       		if (_interopHandle == null) throw new ObjectDisposedException("Handle");

			var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_Get_Region(Conversion.ToHandle(this), out var res_native);
            res.ThrowIfError();
			return Conversion.GetObject<IRegion>(res_native);
		}

	

	set
	{
		
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
		var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_Set_Region(Conversion.ToHandle(this), Conversion.ToHandle(value));
        res.ThrowIfError();

	}	
	}
        public ClassifyImageItemCollection Images
	{
		get
		{
       		if (_interopHandle == null) throw new ObjectDisposedException("Handle");

			var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_Get_Images(Conversion.ToHandle(this), out var res_native);
            res.ThrowIfError();
			return Conversion.GetObject<ClassifyImageItemCollection>(res_native);
		}

	}
        public ClassifyClassItemCollection Classes
	{
		get
		{
       		if (_interopHandle == null) throw new ObjectDisposedException("Handle");

			var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_Get_Classes(Conversion.ToHandle(this), out var res_native);
            res.ThrowIfError();
			return Conversion.GetObject<ClassifyClassItemCollection>(res_native);
		}

	}
        public ClassifyTrainItemCollection LabeledImages
	{
		get
		{
       		if (_interopHandle == null) throw new ObjectDisposedException("Handle");

			var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_Get_LabeledImages(Conversion.ToHandle(this), out var res_native);
            res.ThrowIfError();
			return Conversion.GetObject<ClassifyTrainItemCollection>(res_native);
		}

	}
        public StringCollection UnlabeledImages
	{
		get
		{
       		if (_interopHandle == null) throw new ObjectDisposedException("Handle");

			var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_Get_UnlabeledImages(Conversion.ToHandle(this), out var res_native);
            res.ThrowIfError();
			return Conversion.GetObject<StringCollection>(res_native);
		}

	}
        public Boolean Trained
	{
		get
		{
       		if (_interopHandle == null) throw new ObjectDisposedException("Handle");

			var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_Get_Trained(Conversion.ToHandle(this), out var res_native);
            res.ThrowIfError();
			return (res_native);
		}

	}
        public ClassifyTrainResult TrainResult
	{
		get
		{
       		if (_interopHandle == null) throw new ObjectDisposedException("Handle");

			var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_Get_TrainResult(Conversion.ToHandle(this), out var res_native);
            res.ThrowIfError();
			return Conversion.GetObject<ClassifyTrainResult>(res_native);
		}

	}
        public ClassifyImageResultCollection PredictedResults
	{
		get
		{
       		if (_interopHandle == null) throw new ObjectDisposedException("Handle");

			var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_Get_PredictedResults(Conversion.ToHandle(this), out var res_native);
            res.ThrowIfError();
			return Conversion.GetObject<ClassifyImageResultCollection>(res_native);
		}

	}
        public Int32 SelectedLabeledImage
	{
		get
		{
       		if (_interopHandle == null) throw new ObjectDisposedException("Handle");

			var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_Get_SelectedLabeledImage(Conversion.ToHandle(this), out var res_native);
            res.ThrowIfError();
			return (res_native);
		}

	

	set
	{
		
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
		var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_Set_SelectedLabeledImage(Conversion.ToHandle(this), value);
        res.ThrowIfError();

	}	
	}
        public Int32 SelectedUnlabeledImage
	{
		get
		{
       		if (_interopHandle == null) throw new ObjectDisposedException("Handle");

			var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_Get_SelectedUnlabeledImage(Conversion.ToHandle(this), out var res_native);
            res.ThrowIfError();
			return (res_native);
		}

	

	set
	{
		
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
		var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_Set_SelectedUnlabeledImage(Conversion.ToHandle(this), value);
        res.ThrowIfError();

	}	
	}
        public ClassifyProcessMode ClassProcessMode
	{
		get
		{
       		if (_interopHandle == null) throw new ObjectDisposedException("Handle");

			var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_Get_ClassProcessMode(Conversion.ToHandle(this), out var res_native);
            res.ThrowIfError();
			return (res_native);
		}

	

	set
	{
		
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
		var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_Set_ClassProcessMode(Conversion.ToHandle(this), value);
        res.ThrowIfError();

	}	
	}
        public override Int32 ChangedEventSuspended
	{
		get
		{
       		if (_interopHandle == null) throw new ObjectDisposedException("Handle");

			var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_Get_ChangedEventSuspended(Conversion.ToHandle(this), out var res_native);
            res.ThrowIfError();
			return (res_native);
		}

	}
        
	public String AddImage(IImage image)
	{
   		if (_interopHandle == null) throw new ObjectDisposedException("Handle");
		
		var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_AddImage_0_const_std_shared_ptr_MivaNix_IImage_(Conversion.ToHandle(this), Conversion.ToHandle(image), out var res_native);
        res.ThrowIfError();
		return Conversion.GetString(res_native);
		
	}
        
	public void RemoveImageItemAt(Int32 index)
	{
   		if (_interopHandle == null) throw new ObjectDisposedException("Handle");
		
		var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_RemoveImageItemAt_0_int32_t(Conversion.ToHandle(this), index);
        res.ThrowIfError();
		
	}
        
	public void RemoveImageItem(ClassifyImageItem item)
	{
   		if (_interopHandle == null) throw new ObjectDisposedException("Handle");
		
		var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_RemoveImageItem_0_const_std_shared_ptr_MivaNix_MiroDor_ClassifyImageItem__ref_(Conversion.ToHandle(this), Conversion.ToHandle(item));
        res.ThrowIfError();
		
	}
        
	public void RemoveImageItemUsingId(String imageId)
	{
   		if (_interopHandle == null) throw new ObjectDisposedException("Handle");
		
		var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_RemoveImageItemUsingId_0_const_std_string_ref_(Conversion.ToHandle(this), imageId);
        res.ThrowIfError();
		
	}
        
	public IImage GetImage(String imageId)
	{
   		if (_interopHandle == null) throw new ObjectDisposedException("Handle");
		
		var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_GetImage_0_const_std_string_ref_const_(Conversion.ToHandle(this), imageId, out var res_native);
        res.ThrowIfError();
		return Conversion.GetObject<IImage>(res_native);
		
	}
        
	public String AddClass(String className)
	{
   		if (_interopHandle == null) throw new ObjectDisposedException("Handle");
		
		var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_AddClass_0_const_std_string_ref_(Conversion.ToHandle(this), className, out var res_native);
        res.ThrowIfError();
		return Conversion.GetString(res_native);
		
	}
        
	public void RemoveClassItemAt(Int32 index)
	{
   		if (_interopHandle == null) throw new ObjectDisposedException("Handle");
		
		var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_RemoveClassItemAt_0_int32_t(Conversion.ToHandle(this), index);
        res.ThrowIfError();
		
	}
        
	public void RemoveClassItem(ClassifyClassItem item)
	{
   		if (_interopHandle == null) throw new ObjectDisposedException("Handle");
		
		var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_RemoveClassItem_0_const_std_shared_ptr_MivaNix_MiroDor_ClassifyClassItem__ref_(Conversion.ToHandle(this), Conversion.ToHandle(item));
        res.ThrowIfError();
		
	}
        
	public void RemoveClassItemUsingId(String classId)
	{
   		if (_interopHandle == null) throw new ObjectDisposedException("Handle");
		
		var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_RemoveClassItemUsingId_0_const_std_string_ref_(Conversion.ToHandle(this), classId);
        res.ThrowIfError();
		
	}
        
	public void RenameClass(String oldName, String newName)
	{
   		if (_interopHandle == null) throw new ObjectDisposedException("Handle");
		
		var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_RenameClass_0_const_std_string_ref__1_const_std_string_ref_(Conversion.ToHandle(this), oldName, newName);
        res.ThrowIfError();
		
	}
        
	public String GetClass(String classId)
	{
   		if (_interopHandle == null) throw new ObjectDisposedException("Handle");
		
		var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_GetClass_0_const_std_string_ref_const_(Conversion.ToHandle(this), classId, out var res_native);
        res.ThrowIfError();
		return Conversion.GetString(res_native);
		
	}
        
	public void AddTrainItem(String imageId, String classId)
	{
   		if (_interopHandle == null) throw new ObjectDisposedException("Handle");
		
		var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_AddTrainItem_0_const_std_string_ref__1_const_std_string_ref_(Conversion.ToHandle(this), imageId, classId);
        res.ThrowIfError();
		
	}
        
	public String AddTrainItem(IImage image, String className)
	{
   		if (_interopHandle == null) throw new ObjectDisposedException("Handle");
		
		var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_AddTrainItem_0_const_std_shared_ptr_MivaNix_IImage__1_const_std_string_ref_(Conversion.ToHandle(this), Conversion.ToHandle(image), className, out var res_native);
        res.ThrowIfError();
		return Conversion.GetString(res_native);
		
	}
        
	public void RemoveTrainItemAt(Int32 index)
	{
   		if (_interopHandle == null) throw new ObjectDisposedException("Handle");
		
		var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_RemoveTrainItemAt_0_int32_t(Conversion.ToHandle(this), index);
        res.ThrowIfError();
		
	}
        
	public void RemoveTrainItem(ClassifyTrainItem item)
	{
   		if (_interopHandle == null) throw new ObjectDisposedException("Handle");
		
		var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_RemoveTrainItem_0_const_std_shared_ptr_MivaNix_MiroDor_ClassifyTrainItem__ref_(Conversion.ToHandle(this), Conversion.ToHandle(item));
        res.ThrowIfError();
		
	}
        
	public void RemoveTrainItemUsingImageId(String imageId)
	{
   		if (_interopHandle == null) throw new ObjectDisposedException("Handle");
		
		var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_RemoveTrainItemUsingImageId_0_const_std_string_ref_(Conversion.ToHandle(this), imageId);
        res.ThrowIfError();
		
	}
        

	public void Reset()
	{
   		if (_interopHandle == null) throw new ObjectDisposedException("Handle");
		
		var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_Reset_(Conversion.ToHandle(this));
        res.ThrowIfError();
		
	}
	
	public void ClearClasses()
	{
   		if (_interopHandle == null) throw new ObjectDisposedException("Handle");
		
		var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_ClearClasses_(Conversion.ToHandle(this));
        res.ThrowIfError();
		
	}
	
	public void Train()
	{
   		if (_interopHandle == null) throw new ObjectDisposedException("Handle");
		
		var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_Train_(Conversion.ToHandle(this));
        res.ThrowIfError();
		
	}
	
	public ClassifyResult Execute(IImage image, IRegion region)
	{
   		if (_interopHandle == null) throw new ObjectDisposedException("Handle");
		
		var res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_IRegion_ptr_const_(Conversion.ToHandle(this), Conversion.ToHandle(image), Conversion.ToHandle(region), out var res_native);
        res.ThrowIfError();
		return Conversion.GetObject<ClassifyResult>(res_native);
		
	}

        public override void ResumeAndRaiseChangedEvent()
        {
   		if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
            res.ThrowIfError();
        }
        

        public override void SuspendChangedEvent()
        {
   		if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_SuspendChangedEvent_(Conversion.ToHandle(this));
            res.ThrowIfError();
        }
        

        public override TypeMeta GetTypeMeta()
        {
   		if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_GetTypeMeta_const_(Conversion.ToHandle(this), out var res_native);
            res.ThrowIfError();
            return Conversion.GetObject<TypeMeta>(res_native);
        }

        public override String ToString()
        {
   		if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData res = InteropSupport.MivaNix_MiroDor_ClassifyPattern_ToString_(Conversion.ToHandle(this), out IntPtr res_native);
            res.ThrowIfError();
            return Conversion.GetString(res_native);
        }


        public override int GetHashCode()
        {
            if (Handle == null) throw new ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (!(obj is ClassifyPattern other)) return false;
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }
        
        public static bool operator ==(ClassifyPattern a, ClassifyPattern b)
        {
            // If the first is null, equal only when the second is null too.
            if ((object)a == null) return (object)b == null;

            return a.Equals(b);
        }

        public static bool operator !=(ClassifyPattern a, ClassifyPattern b)
        {
            return !(a == b);
        }

        private class InteropSupport
        {
            #if __IOS__ || __MACOS__
                const string DLLName = "__Internal";
            #else
                const string DLLName = "MivaNix.EvmeVio.ffi.dll";
            #endif
		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Construct_")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Construct_(out InstanceData _OutResult_);

		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Get_Region")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Get_Region(IntPtr instance, out InstanceData _OutResult_);

		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Get_Images")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Get_Images(IntPtr instance, out InstanceData _OutResult_);

		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Get_Classes")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Get_Classes(IntPtr instance, out InstanceData _OutResult_);

		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Get_LabeledImages")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Get_LabeledImages(IntPtr instance, out InstanceData _OutResult_);

		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Get_UnlabeledImages")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Get_UnlabeledImages(IntPtr instance, out InstanceData _OutResult_);

		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Get_Trained")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Get_Trained(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Get_TrainResult")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Get_TrainResult(IntPtr instance, out InstanceData _OutResult_);

		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Get_PredictedResults")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Get_PredictedResults(IntPtr instance, out InstanceData _OutResult_);

		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Get_SelectedLabeledImage")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Get_SelectedLabeledImage(IntPtr instance, out Int32 _OutResult_);

		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Get_SelectedUnlabeledImage")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Get_SelectedUnlabeledImage(IntPtr instance, out Int32 _OutResult_);

		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Get_ClassProcessMode")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Get_ClassProcessMode(IntPtr instance, out ClassifyProcessMode _OutResult_);

		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Get_ChangedEventSuspended(IntPtr instance, out Int32 _OutResult_);

		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Set_Region")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Set_Region(IntPtr instance, IntPtr newVal);

		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Set_SelectedLabeledImage")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Set_SelectedLabeledImage(IntPtr instance, Int32 UNKNOWN);

		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Set_SelectedUnlabeledImage")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Set_SelectedUnlabeledImage(IntPtr instance, Int32 UNKNOWN);

		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Set_ClassProcessMode")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Set_ClassProcessMode(IntPtr instance, ClassifyProcessMode UNKNOWN);

            [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_AddImage_0_const_std_shared_ptr_MivaNix_IImage_")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_AddImage_0_const_std_shared_ptr_MivaNix_IImage_(
            IntPtr instance, IntPtr image, out IntPtr _OutResult_);

            [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_RemoveImageItemAt_0_int32_t")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_RemoveImageItemAt_0_int32_t(
            IntPtr instance, Int32 index);

            [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_RemoveImageItem_0_const_std_shared_ptr_MivaNix_MiroDor_ClassifyImageItem__ref_")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_RemoveImageItem_0_const_std_shared_ptr_MivaNix_MiroDor_ClassifyImageItem__ref_(
            IntPtr instance, IntPtr item);

            [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_RemoveImageItemUsingId_0_const_std_string_ref_")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_RemoveImageItemUsingId_0_const_std_string_ref_(
            IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string imageId);

            [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_GetImage_0_const_std_string_ref_const_")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_GetImage_0_const_std_string_ref_const_(
            IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string imageId, out InstanceData _OutResult_);

            [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_AddClass_0_const_std_string_ref_")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_AddClass_0_const_std_string_ref_(
            IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string className, out IntPtr _OutResult_);

            [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_RemoveClassItemAt_0_int32_t")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_RemoveClassItemAt_0_int32_t(
            IntPtr instance, Int32 index);

            [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_RemoveClassItem_0_const_std_shared_ptr_MivaNix_MiroDor_ClassifyClassItem__ref_")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_RemoveClassItem_0_const_std_shared_ptr_MivaNix_MiroDor_ClassifyClassItem__ref_(
            IntPtr instance, IntPtr item);

            [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_RemoveClassItemUsingId_0_const_std_string_ref_")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_RemoveClassItemUsingId_0_const_std_string_ref_(
            IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string classId);

            [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_RenameClass_0_const_std_string_ref__1_const_std_string_ref_")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_RenameClass_0_const_std_string_ref__1_const_std_string_ref_(
            IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string oldName, [MarshalAs(UnmanagedType.LPUTF8Str)] string newName);

            [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_GetClass_0_const_std_string_ref_const_")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_GetClass_0_const_std_string_ref_const_(
            IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string classId, out IntPtr _OutResult_);

            [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_AddTrainItem_0_const_std_string_ref__1_const_std_string_ref_")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_AddTrainItem_0_const_std_string_ref__1_const_std_string_ref_(
            IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string imageId, [MarshalAs(UnmanagedType.LPUTF8Str)] string classId);

            [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_AddTrainItem_0_const_std_shared_ptr_MivaNix_IImage__1_const_std_string_ref_")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_AddTrainItem_0_const_std_shared_ptr_MivaNix_IImage__1_const_std_string_ref_(
            IntPtr instance, IntPtr image, [MarshalAs(UnmanagedType.LPUTF8Str)] string className, out IntPtr _OutResult_);

            [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_RemoveTrainItemAt_0_int32_t")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_RemoveTrainItemAt_0_int32_t(
            IntPtr instance, Int32 index);

            [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_RemoveTrainItem_0_const_std_shared_ptr_MivaNix_MiroDor_ClassifyTrainItem__ref_")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_RemoveTrainItem_0_const_std_shared_ptr_MivaNix_MiroDor_ClassifyTrainItem__ref_(
            IntPtr instance, IntPtr item);

            [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_RemoveTrainItemUsingImageId_0_const_std_string_ref_")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_RemoveTrainItemUsingImageId_0_const_std_string_ref_(
            IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string imageId);

            [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Reset_")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Reset_(
            IntPtr instance);

            [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_ClearClasses_")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_ClearClasses_(
            IntPtr instance);

            [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Train_")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Train_(
            IntPtr instance);

            [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_IRegion_ptr_const_")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_IRegion_ptr_const_(
            IntPtr instance, IntPtr image, IntPtr region, out InstanceData _OutResult_);

            [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_ResumeAndRaiseChangedEvent_(
            IntPtr instance);

            [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_SuspendChangedEvent_(
            IntPtr instance);

            [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_GetTypeMeta_const_(
            IntPtr instance, out InstanceData _OutResult_);

            [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_ToString_")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_ToString_(
                IntPtr instance, out IntPtr _OutResult_);

		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Member_Get_SfImages")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Member_Get_SfImages(out Int64 _OutResult_);

		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Member_Get_SfRegion")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Member_Get_SfRegion(out Int64 _OutResult_);

		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Member_Get_SfClasses")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Member_Get_SfClasses(out Int64 _OutResult_);

		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Member_Get_SfLabeledImages")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Member_Get_SfLabeledImages(out Int64 _OutResult_);

		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Member_Get_SfTrained")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Member_Get_SfTrained(out Int64 _OutResult_);

		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Member_Get_SfTrainResult")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Member_Get_SfTrainResult(out Int64 _OutResult_);

		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Member_Get_SfPredictedResults")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Member_Get_SfPredictedResults(out Int64 _OutResult_);

		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Member_Get_SfSelectedLabeledImage")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Member_Get_SfSelectedLabeledImage(out Int64 _OutResult_);

		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Member_Get_SfSelectedUnlabeledImage")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Member_Get_SfSelectedUnlabeledImage(out Int64 _OutResult_);

		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_Member_Get_SfClassProcessMode")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_Member_Get_SfClassProcessMode(out Int64 _OutResult_);
        
            public class ChangedEvent: InteropEventHandler<ChangedEventArgs>
            {
                ClassifyPatternChangedEventCallback callback;

                public ChangedEvent()
                {
                    callback = (sender, arg0) =>
                    {
                        Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_MiroDor_ClassifyPattern_ChangedEvent_Subscribe(
                            eventSource,
                            subscriberId,
                            callback,
                            releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_MiroDor_ClassifyPattern_ChangedEvent_Unsubscribe(
                            eventOwner,
                            subscriberId).ThrowIfError();
                }
            }
        
		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_ChangedEvent_Subscribe(
                System.IntPtr instance, Int64 subscriberId, ClassifyPatternChangedEventCallback callback, System.IntPtr releaseGCHandle);

		    [DllImport(DLLName, EntryPoint = "MivaNix_MiroDor_ClassifyPattern_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_MiroDor_ClassifyPattern_ChangedEvent_Unsubscribe(
                System.IntPtr instance, Int64 subscriberId);
            

            public delegate void ClassifyPatternChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);

        }
    }
}
