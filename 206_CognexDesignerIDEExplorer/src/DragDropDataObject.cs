/*
 * Wraps a WPF DataObject built from one format and value, and passes every IDataObject call
 * through to it. The exception is the Constants.Separator format. GetDataPresent with autoConvert
 * reports it as present, and GetData with autoConvert builds a string from the original value
 * whenever the inner object returns null for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Cognex.Designer.IDE.Explorer
{
    /// <summary>
    /// Drag and drop data object class. 
    /// </summary>
    public class DragDropDataObject : IDataObject
    {
        private readonly DataObject _dataObject;
        /// <summary>
        /// Keeps the original value so GetData can build the Separator string itself when the inner
        /// DataObject has nothing stored under that format.
        /// </summary>
        private readonly object _data;

        /// <summary>
        /// Creates a new instance of <see cref="DragDropDataObject"/>.
        /// </summary>
        /// <param name="format">
        /// The format that contains the data to be placed in this <see cref="DataObject"/> and
        /// described by one of the values of<see cref="DataFormats"/>. 
        /// </param>
        /// <param name="data">The data to be placed in this <see cref="DataObject"/>.</param>
        public DragDropDataObject(string format, object data)
        {
            _data = data;
            _dataObject = new DataObject(format, _data);
        }

        public bool GetDataPresent(string format)
        {
            return _dataObject.GetDataPresent(format);
        }

        public bool GetDataPresent(Type format)
        {
            return _dataObject.GetDataPresent(format);
        }

        public bool GetDataPresent(string format, bool autoConvert)
        {
            // Reports Separator as present no matter what the data is, to match the fallback in
            // GetData(string, bool). The overloads without autoConvert give no such answer.
            if (format == Constants.Separator)
                return true;
            return _dataObject.GetDataPresent(format, autoConvert);
        }

        public string[] GetFormats()
        {
            return _dataObject.GetFormats();
        }

        public string[] GetFormats(bool autoConvert)
        {
            return _dataObject.GetFormats(autoConvert);
        }

        public void SetData(object data)
        {
            _dataObject.SetData(data);
        }

        public void SetData(string format, object data)
        {
            _dataObject.SetData(format, data);
        }

        public void SetData(Type format, object data)
        {
            _dataObject.SetData(format, data);
        }

        public void SetData(string format, object data, bool autoConvert)
        {
            _dataObject.SetData(format, data, autoConvert);
        }

        public object GetData(string format)
        {
            return _dataObject.GetData(format);
        }

        public object GetData(Type format)
        {
            return _dataObject.GetData(format);
        }

        public object GetData(string format, bool autoConvert)
        {
            object dat = _dataObject.GetData(format, autoConvert);
            // Only this overload has the fallback. GetData(string) returns whatever the inner
            // DataObject returns.
            if (dat == null && format == Constants.Separator)
            {
                if (_data is List<IBaseNode> list)
                    return Constants.ValueStart + string.Join(Constants.ValueSeparator, list.ToArray().Select(NodeToString)) + Constants.ValueEnd;
                if (_data is IBaseNode node)
                    return NodeToString(node);
                return _data.ToString();
            }
            return dat;
        }

        private string NodeToString(IBaseNode node)
        {
            string value = null;
            // A subject that implements ISupportComDragDrop gives its JSON. Any other subject
            // gives its ToString, and a null subject gives null.
            if (node.Subject is ISupportComDragDrop)
            {
                value = (node.Subject as ISupportComDragDrop).GetDataAsJson();
            }
            else if (node.Subject != null)
            {
                value = node.Subject.ToString();
            }
            return value;
        }
    }
}
