using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Cognex.Designer.IDE.Explorer
{
    /// <summary>
    /// This class wraps an IDataObject to allow filtering and controlling the nodes data
    /// to be dragged or copied.
    /// The DataObject holds a string a list of or a single node or the references
    /// of the objects being dragged.
    /// </summary>
    public class DragDropDataObject : IDataObject
    {
        /// <summary>
        /// The data being controlled
        /// </summary>
        private readonly DataObject _dataObject;

        /// <summary>
        /// What we really want in GetData calls
        /// </summary>
        private readonly object _pqDragAsWhat;

        /// <summary>
        /// Determines whether data stored in
        /// this instance is associated with, or can be converted to, the specified format.
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        public bool GetDataPresent(string format)
        {
            return _dataObject.GetDataPresent(format);
        }

        /// <summary>
        /// Determines whether the data stored in this instance is associated with the specified format.
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        public bool GetDataPresent(Type format)
        {
            return _dataObject.GetDataPresent(format);
        }

        /// <summary>
        /// Determines whether data stored in
        /// this instance is associated with, or can be converted to, the specified format.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="autoConvert"></param>
        /// <returns></returns>
        public bool GetDataPresent(string format, bool autoConvert)
        {
            // Text is always reported as present, even when the wrapped object holds none, because
            // GetData(string, bool) builds text from the dragged nodes on demand. Only this
            // overload does that; the other GetDataPresent overloads just forward.
            return format == DataFormats.Text || _dataObject.GetDataPresent(format, autoConvert);
        }

        /// <summary>
        /// Gets a list of all formats that data stored in this instance is associated with
        /// or can be converted to.
        /// </summary>
        /// <returns></returns>
        public string[] GetFormats()
        {
            return _dataObject.GetFormats();
        }

        /// <summary>
        /// Gets a list of all formats that data stored in this instance is associated with
        /// or can be converted to, using the specified auto convert value.
        /// </summary>
        /// <param name="autoConvert"></param>
        /// <returns></returns>
        public string[] GetFormats(bool autoConvert)
        {
            return _dataObject.GetFormats(autoConvert);
        }

        /// <summary>
        /// Stores the specified data in this instance, using the class of the data for the format.
        /// </summary>
        /// <param name="data"></param>
        public void SetData(object data)
        {

            _dataObject.SetData(data);

        }

        /// <summary>
        /// Stores the specified data and its associated format in this instance.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="data"></param>
        public void SetData(string format, object data)
        {
            _dataObject.SetData(format, data);
        }

        /// <summary>
        /// Stores the specified data and its associated class type in this instance.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="data"></param>
        public void SetData(Type format, object data)
        {

            _dataObject.SetData(format, data);
        }

        /// <summary>
        /// Stores the specified data and its associated class type in this instance.
        /// If the autoConvert parameter is True, the data is also stored in any format
        /// to which it can be automatically converted.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="data"></param>
        /// <param name="autoConvert"></param>
        public void SetData(string format, object data, bool autoConvert)
        {

            _dataObject.SetData(format, data, autoConvert);

        }

        /// <summary>
        /// Retrieves data from this instance in the specified format.
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        public object GetData(string format)
        {
            return _dataObject.GetData(format);
        }

        /// <summary>
        /// Retrieves data from this instance in the specified format.
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        public object GetData(Type format)
        {
            return _dataObject.GetData(format);
        }

        /// <summary>
        /// Retrieves data from this instance in the specified format.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="autoConvert"></param>
        /// <returns></returns>
        public object GetData(string format, bool autoConvert)
        {


            // Real data stored under the requested format always takes precedence over the
            // synthesized text below.
            object obj = _dataObject.GetData(format, autoConvert);

            // convert for internal drag & drop
            if (obj == null && format == DataFormats.Text)
            {

                // A list of nodes becomes a bracketed, comma-joined list of each node's dragged
                // text. For example, two nodes whose subjects give A and B produce "[A,B]"; an
                // empty list gives "[]". A node with no subject adds nothing between its commas.
                if(_pqDragAsWhat is List<IBaseNode>)
                {
                    var comObjects = _pqDragAsWhat as List<IBaseNode>;

                    return "[" + string.Join(",", comObjects.ToArray().Select(GetAsDragged)) + "]";

                }
                else
                    if(_pqDragAsWhat is IBaseNode)
                {

                    // A single node gives its dragged text without brackets, which can be null
                    // when the node has no subject.
                    return GetAsDragged(_pqDragAsWhat as IBaseNode);

                }
                else
                    return _pqDragAsWhat.ToString();

            }

            // For formats other than Text, or when stored data exists, the wrapped object's result
            // is returned unchanged.
            return obj;
        }

        // this is called for internal Drag & Drop
        private string GetAsDragged( IBaseNode c )
        {
            // Subjects that support drag-drop supply their own JSON form, and this check comes
            // before the ToString fallback so that form wins.
            if (c.Subject is ISupportComDragDrop)
            {

                return (c.Subject as ISupportComDragDrop).GetDataAsJson();

            }

            if (c.Subject != null)
            {

                return c.Subject.ToString();

            }


            // Null here means the node has no subject; string.Join treats it as an empty entry.
            return null;

        }
    }
}
