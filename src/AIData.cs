/*
 * Holds one record of seven fields, two strings and five unsigned integers, as a proto3 message
 * that Google.Protobuf can parse, copy, compare and serialize. Parser builds an instance with the
 * parameterless constructor and feeds the bytes to MergeFrom(CodedInputStream). WriteTo and
 * CalculateSize walk the same fields in field-number order and skip any field at its default, the
 * empty string or 0. Tags the reader does not recognise are kept in _unknownFields and written
 * back out, so a round trip preserves them. Clone, Equals, GetHashCode and MergeFrom(AIData) all
 * treat that set as part of the message state.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
public sealed class AIData : pb::IMessage<AIData> {
  /// <summary>
  /// One parser is shared by every caller; its factory delegate gives each parse a fresh, empty
  /// AIData.
  /// </summary>
  private static readonly pb::MessageParser<AIData> _parser = new pb::MessageParser<AIData>(() => new AIData());
  /// <summary>
  /// Stays null until an unrecognised tag is read or merged in, which is why WriteTo, CalculateSize
  /// and GetHashCode check it for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<AIData> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Resolves to the entry at index 9 of the message types registered in UserDataReflection, so
    // this index must stay in step with that descriptor's declaration order.
    get { return global::UserDataReflection.Descriptor.MessageTypes[9]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AIData() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AIData(AIData other) : this() {
    // Strings are immutable, so copying the references is enough for an independent copy; only the
    // unknown-field set needs an explicit clone.
    userId_ = other.userId_;
    name_ = other.name_;
    startScore_ = other.startScore_;
    endScore_ = other.endScore_;
    currentScore_ = other.currentScore_;
    scoreTime_ = other.scoreTime_;
    lastRange_ = other.lastRange_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AIData Clone() {
    return new AIData(this);
  }

  /// <summary>Field number for the "userId" field.</summary>
  public const int UserIdFieldNumber = 1;
  private string userId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string UserId {
    get { return userId_; }
    set {
      // Null is rejected with an ArgumentNullException, so an unset string field is always the
      // empty string, never null.
      userId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "name" field.</summary>
  public const int NameFieldNumber = 2;
  private string name_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Name {
    get { return name_; }
    set {
      name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "startScore" field.</summary>
  public const int StartScoreFieldNumber = 3;
  private uint startScore_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint StartScore {
    get { return startScore_; }
    set {
      startScore_ = value;
    }
  }

  /// <summary>Field number for the "endScore" field.</summary>
  public const int EndScoreFieldNumber = 4;
  private uint endScore_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint EndScore {
    get { return endScore_; }
    set {
      endScore_ = value;
    }
  }

  /// <summary>Field number for the "currentScore" field.</summary>
  public const int CurrentScoreFieldNumber = 5;
  private uint currentScore_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint CurrentScore {
    get { return currentScore_; }
    set {
      currentScore_ = value;
    }
  }

  /// <summary>Field number for the "scoreTime" field.</summary>
  public const int ScoreTimeFieldNumber = 6;
  private uint scoreTime_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint ScoreTime {
    get { return scoreTime_; }
    set {
      scoreTime_ = value;
    }
  }

  /// <summary>Field number for the "lastRange" field.</summary>
  public const int LastRangeFieldNumber = 7;
  private uint lastRange_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint LastRange {
    get { return lastRange_; }
    set {
      lastRange_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as AIData);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(AIData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // String != compares contents ordinally, so two instances holding equal text are equal even if
    // the strings are different objects.
    if (UserId != other.UserId) return false;
    if (Name != other.Name) return false;
    if (StartScore != other.StartScore) return false;
    if (EndScore != other.EndScore) return false;
    if (CurrentScore != other.CurrentScore) return false;
    if (ScoreTime != other.ScoreTime) return false;
    if (LastRange != other.LastRange) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // Fields at their default are skipped so that equal messages hash alike however they were
    // built, which keeps GetHashCode consistent with Equals.
    if (UserId.Length != 0) hash ^= UserId.GetHashCode();
    if (Name.Length != 0) hash ^= Name.GetHashCode();
    if (StartScore != 0) hash ^= StartScore.GetHashCode();
    if (EndScore != 0) hash ^= EndScore.GetHashCode();
    if (CurrentScore != 0) hash ^= CurrentScore.GetHashCode();
    if (ScoreTime != 0) hash ^= ScoreTime.GetHashCode();
    if (LastRange != 0) hash ^= LastRange.GetHashCode();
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
    // Each tag byte follows the protobuf rule (field number << 3) | wire type: 10 = 1<<3|2 is the
    // length-delimited userId, 18 = 2<<3|2 is name, and 24, 32, 40, 48 and 56 are fields 3 to 7
    // with wire type 0 (varint).
    if (UserId.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(UserId);
    }
    if (Name.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(Name);
    }
    if (StartScore != 0) {
      output.WriteRawTag(24);
      output.WriteUInt32(StartScore);
    }
    if (EndScore != 0) {
      output.WriteRawTag(32);
      output.WriteUInt32(EndScore);
    }
    if (CurrentScore != 0) {
      output.WriteRawTag(40);
      output.WriteUInt32(CurrentScore);
    }
    if (ScoreTime != 0) {
      output.WriteRawTag(48);
      output.WriteUInt32(ScoreTime);
    }
    if (LastRange != 0) {
      output.WriteRawTag(56);
      output.WriteUInt32(LastRange);
    }
    // Unknown fields are appended after the known ones, so their original bytes survive
    // re-serialization.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (UserId.Length != 0) {
      // Each tag costs one byte because every field number is below 16; ComputeStringSize adds the
      // length prefix to the UTF-8 byte count, so "ab" gives 1 + 1 + 2 = 4.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(UserId);
    }
    if (Name.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
    }
    if (StartScore != 0) {
      // Varint size grows with the value: 1 byte up to 127, 2 bytes up to 16383, and at most 5
      // bytes for a uint.
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(StartScore);
    }
    if (EndScore != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(EndScore);
    }
    if (CurrentScore != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(CurrentScore);
    }
    if (ScoreTime != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(ScoreTime);
    }
    if (LastRange != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(LastRange);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    // Must agree byte for byte with WriteTo, because callers can use it to size buffers and length
    // prefixes.
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(AIData other) {
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so merging can never clear a field back to empty or 0;
    // merging a StartScore of 0 into a StartScore of 7 leaves 7.
    if (other.UserId.Length != 0) {
      UserId = other.UserId;
    }
    if (other.Name.Length != 0) {
      Name = other.Name;
    }
    if (other.StartScore != 0) {
      StartScore = other.StartScore;
    }
    if (other.EndScore != 0) {
      EndScore = other.EndScore;
    }
    if (other.CurrentScore != 0) {
      CurrentScore = other.CurrentScore;
    }
    if (other.ScoreTime != 0) {
      ScoreTime = other.ScoreTime;
    }
    if (other.LastRange != 0) {
      LastRange = other.LastRange;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop; a tag that repeats overwrites
    // the earlier value, so the last occurrence wins.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag not listed below is kept in _unknownFields rather than dropped, including a
          // known field number that arrives with a different wire type, since that yields a
          // different tag.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          UserId = input.ReadString();
          break;
        }
        case 18: {
          Name = input.ReadString();
          break;
        }
        case 24: {
          StartScore = input.ReadUInt32();
          break;
        }
        case 32: {
          EndScore = input.ReadUInt32();
          break;
        }
        case 40: {
          CurrentScore = input.ReadUInt32();
          break;
        }
        case 48: {
          ScoreTime = input.ReadUInt32();
          break;
        }
        case 56: {
          LastRange = input.ReadUInt32();
          break;
        }
      }
    }
  }

}
