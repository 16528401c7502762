/*
 * Models one class of a classifier as a renamable name paired with a fixed identifier string.
 * Renaming raises a change notification, and the identifier is set only by a constructor. The
 * public name-only constructor generates a fresh GUID identifier and the internal constructor
 * takes one from the caller. The copy constructor carries over both name and identifier, so a copy
 * keeps the same identity.
 */
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.ELCore;

/// <summary>
/// Represents a class of a <see cref="T:Cognex.VisionPro.ELCore.CogELClassifier" />.
/// </summary>
[Serializable]
public class CogELClass : CogSerializableChangedEventBase
{
    private const long Sf0 = 1L;

    /// <summary>
    /// This is the bit passed to OnChanged when Name changes, and SfNextSf (2) is the next unused
    /// bit.
    /// </summary>
    public const long SfName = 1L;

    private string mName;

    private string mID;

    public string Name
    {
        get
        {
            return mName;
        }
        set
        {
            // Whitespace-only names are rejected too, though reported as ArgumentNullException,
            // and assigning the current name returns without raising a change.
            if (string.IsNullOrWhiteSpace(value))
            {
                throw new ArgumentNullException("value");
            }
            if (value == mName)
            {
                return;
            }
            mName = value;
            OnChanged(1L);
        }
    }

    public string ID
    {
        get
        {
            return mID;
        }
    }

    protected const long SfNextSf = 2L;

    internal CogELClass(string className, string classID)
    {
        if (string.IsNullOrWhiteSpace(className))
        {
            throw new ArgumentNullException("className");
        }
        if (string.IsNullOrWhiteSpace(classID))
        {
            throw new ArgumentNullException("classID");
        }
        mName = className;
        mID = classID;
    }

    protected CogELClass(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }

    public CogELClass(CogELClass other)
    {
        if (other == null)
        {
            throw new ArgumentNullException("other");
        }
        mName = other.mName;
        mID = other.mID;
    }

    public CogELClass(string className)
    {
        if (string.IsNullOrWhiteSpace(className))
        {
            throw new ArgumentNullException("className");
        }
        mName = className;
        mID = Guid.NewGuid().ToString("D");
        GC.KeepAlive(this);
    }
}
