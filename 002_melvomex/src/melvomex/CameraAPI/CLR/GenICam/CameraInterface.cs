using System;
using melvomex.CameraAPI;

namespace melvomex.CameraAPI.CLR.GenICam
{
    public partial class CameraInterface : IDisposable
    {
        /// <summary>
        /// Native interface pointer. Every load, traversal and lookup goes through it, so it must
        /// remain valid until ReleaseNative runs.
        /// </summary>
        protected unsafe melvomex.CameraAPI.GenICam.CameraInterface* m_CameraInterface;

        public unsafe int Open(string XMLFilePath)
        {
            // The native status is returned unchecked. Callers must test the int themselves,
            // because no exception is raised here.
            int result = melvomex.CameraAPI.GenICam.CameraInterface.Open(m_CameraInterface, Module1.CvtSystemStrToCharPtr(XMLFilePath));
            GC.KeepAlive(this);
            return result;

        }

        /// <summary>
        /// xml is the feature description text itself, not a file path.
        /// </summary>
        public unsafe int OpenFromMem(string xml)
        {
            int result = melvomex.CameraAPI.GenICam.CameraInterface.OpenFromMem(m_CameraInterface, Module1.CvtSystemStrToCharPtr(xml));
            GC.KeepAlive(this);
            return result;

        }

        public unsafe int Close()
        {
            int result = melvomex.CameraAPI.GenICam.CameraInterface.Close(m_CameraInterface);
            GC.KeepAlive(this);
            return result;
        }


        /// <summary>
        /// handle must come from a traversal call on this same interface. IntPtr.Zero reaches the
        /// native call as null, the same as the parameterless overload.
        /// </summary>
        public unsafe IntPtr GetFirstChildFeature(IntPtr handle)
        {
            IntPtr result = new IntPtr(melvomex.CameraAPI.GenICam.CameraInterface.GetFirstChildFeature(m_CameraInterface, handle.ToPointer()));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe IntPtr GetFirstChildFeature()
        {
            // A null handle stands in for the parent, so this form takes no starting feature.
            IntPtr result = new IntPtr(melvomex.CameraAPI.GenICam.CameraInterface.GetFirstChildFeature(m_CameraInterface, null));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe IntPtr GetNextSiblingFeature(IntPtr handle)
        {
            IntPtr result = new IntPtr(melvomex.CameraAPI.GenICam.CameraInterface.GetNextSiblingFeature(m_CameraInterface, handle.ToPointer()));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe string GetFeatureName(IntPtr handle)
        {
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.CameraInterface.GetFeatureName(m_CameraInterface, handle.ToPointer()));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe string GetFeatureType(string featureName)
        {
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.CameraInterface.GetFeatureType(m_CameraInterface, Module1.CvtSystemStrToCharPtr(featureName)));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Same lookup as the name overload, but keyed by a handle from the traversal calls.
        /// </summary>
        public unsafe string GetFeatureType(IntPtr handle)
        {
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.CameraInterface.GetFeatureType(m_CameraInterface, handle.ToPointer()));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe uint GetNumberOfInvalidator(string featureName)
        {
            uint result = melvomex.CameraAPI.GenICam.CameraInterface.GetNumberOfInvalidator(m_CameraInterface, Module1.CvtSystemStrToCharPtr(featureName));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// idx is meant to pair with the count from GetNumberOfInvalidator for the same
        /// featureName. The count is uint and idx is int, so counts above int.MaxValue cannot be
        /// fully indexed.
        /// </summary>
        public unsafe string GetInvalidator(string featureName, int idx)
        {
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.CameraInterface.GetInvalidator(m_CameraInterface, Module1.CvtSystemStrToCharPtr(featureName), idx));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe uint GetNumberOfLocker(string featureName)
        {
            uint result = melvomex.CameraAPI.GenICam.CameraInterface.GetNumberOfLocker(m_CameraInterface, Module1.CvtSystemStrToCharPtr(featureName));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Indexed like GetInvalidator, using the count from GetNumberOfLocker.
        /// </summary>
        public unsafe string GetLocker(string featureName, int idx)
        {
            string result = Module1.CvtCharPtrToSystemStr(melvomex.CameraAPI.GenICam.CameraInterface.GetLocker(m_CameraInterface, Module1.CvtSystemStrToCharPtr(featureName), idx));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Native release happens only on the true path taken by Dispose().
        /// </summary>
        protected virtual void Dispose(bool juggle)
        {
            if (juggle)
            {
                ReleaseNative();
            }

        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    
    }

  
}
