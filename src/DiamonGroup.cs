/*
 * A protobuf message carrying an int32 id, a bool flag and an int32 count, which Google.Protobuf
 * can parse, clone, compare and serialize. Reading goes through Parser into
 * MergeFrom(CodedInputStream), and writing goes through CalculateSize and WriteTo. Both skip
 * fields at their default of 0 or false. Unrecognised tags are kept in _unknownFields, so they are
 * written back unchanged.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
public sealed class DiamonGroup : pb::IMessage<DiamonGroup> {
  private static readonly pb::MessageParser<DiamonGroup> _parser = new pb::MessageParser<DiamonGroup>(() => new DiamonGroup());
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<DiamonGroup> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 10 into UserDataReflection's message types; it must stay in step with that
    // descriptor's declaration order.
    get { return global::UserDataReflection.Descriptor.MessageTypes[10]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public DiamonGroup() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public DiamonGroup(DiamonGroup other) : this() {
    // All known fields are value types, so plain assignment copies them; the unknown-field set is
    // cloned separately so the two instances share nothing.
    iDiamonGroupID_ = other.iDiamonGroupID_;
    bHasDoneOnce_ = other.bHasDoneOnce_;
    iGetDiamonCount_ = other.iGetDiamonCount_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public DiamonGroup Clone() {
    return new DiamonGroup(this);
  }

  /// <summary>Field number for the "iDiamonGroupID" field.</summary>
  public const int IDiamonGroupIDFieldNumber = 1;
  private int iDiamonGroupID_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int IDiamonGroupID {
    get { return iDiamonGroupID_; }
    set {
      iDiamonGroupID_ = value;
    }
  }

  /// <summary>Field number for the "bHasDoneOnce" field.</summary>
  public const int BHasDoneOnceFieldNumber = 2;
  private bool bHasDoneOnce_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool BHasDoneOnce {
    get { return bHasDoneOnce_; }
    set {
      bHasDoneOnce_ = value;
    }
  }

  /// <summary>Field number for the "iGetDiamonCount" field.</summary>
  public const int IGetDiamonCountFieldNumber = 3;
  private int iGetDiamonCount_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int IGetDiamonCount {
    get { return iGetDiamonCount_; }
    set {
      iGetDiamonCount_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as DiamonGroup);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(DiamonGroup other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (IDiamonGroupID != other.IDiamonGroupID) return false;
    if (BHasDoneOnce != other.BHasDoneOnce) return false;
    if (IGetDiamonCount != other.IGetDiamonCount) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (IDiamonGroupID != 0) hash ^= IDiamonGroupID.GetHashCode();
    // False is skipped just like 0, so equal messages hash alike however they were constructed.
    if (BHasDoneOnce != false) hash ^= BHasDoneOnce.GetHashCode();
    if (IGetDiamonCount != 0) hash ^= IGetDiamonCount.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (IDiamonGroupID != 0) {
      // Tags are (field number << 3) | 0 for varint, which gives 8, 16 and 24 for fields 1 to 3.
      output.WriteRawTag(8);
      // A negative int32 is sign-extended on the wire and always takes 10 bytes.
      output.WriteInt32(IDiamonGroupID);
    }
    if (BHasDoneOnce != false) {
      output.WriteRawTag(16);
      output.WriteBool(BHasDoneOnce);
    }
    if (IGetDiamonCount != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(IGetDiamonCount);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (IDiamonGroupID != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(IDiamonGroupID);
    }
    if (BHasDoneOnce != false) {
      // A true bool costs one tag byte plus a one-byte varint, so no size computation is needed.
      size += 1 + 1;
    }
    if (IGetDiamonCount != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(IGetDiamonCount);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(DiamonGroup other) {
    if (other == null) {
      return;
    }
    if (other.IDiamonGroupID != 0) {
      IDiamonGroupID = other.IDiamonGroupID;
    }
    // Only non-default values are copied from other, so merging false cannot reset a true flag and
    // merging 0 cannot clear a nonzero id or count.
    if (other.BHasDoneOnce != false) {
      BHasDoneOnce = other.BHasDoneOnce;
    }
    if (other.IGetDiamonCount != 0) {
      IGetDiamonCount = other.IGetDiamonCount;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // Reads until ReadTag returns 0 at the end of input; a field that appears twice keeps its last
    // value.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unlisted tags go to the unknown-field set, including field numbers 1 to 3 arriving
          // with an unexpected wire type.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          IDiamonGroupID = input.ReadInt32();
          break;
        }
        case 16: {
          BHasDoneOnce = input.ReadBool();
          break;
        }
        case 24: {
          IGetDiamonCount = input.ReadInt32();
          break;
        }
      }
    }
  }

}
