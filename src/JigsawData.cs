/*
 * Holds one jigsaw's saved progress as a protobuf message: an ID, two done flags, and the set of
 * assembled piece IDs. The set lives in three forms kept in step: AssembledIDListView, a plain
 * list of IDs used in memory; AssembledIDListData, a bit array with one bit per ID; and
 * AssembledIDList, the bit array packed into 32-bit words, which is the only form that is
 * serialized. The constructor and UpdateJigsawData edit the view, and ConstructFromView then
 * repacks the words. After parsing, AfterConstruction must be called to rebuild the bit array and
 * view from the words.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
public sealed class JigsawData : pb::IMessage<JigsawData> {

  /// <summary>
  /// One bit per piece ID, set where that ID is assembled; null until the first build and again
  /// after Clear.
  /// </summary>
  private System.Collections.BitArray AssembledIDListData;
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>Field number for the "IJigsawID" field.</summary>
  public const int IJigsawIDFieldNumber = 1;
  private int iJigsawID_;

  /// <summary>Field number for the "AssembledIDList" field.</summary>
  public const int AssembledIDListFieldNumber = 2;

  /// <summary>Field number for the "HasDoneOnce" field.</summary>
  public const int HasDoneOnceFieldNumber = 3;
  private bool hasDoneOnce_;

  /// <summary>Field number for the "HasDoneAwardOnce" field.</summary>
  public const int HasDoneAwardOnceFieldNumber = 4;
  private bool hasDoneAwardOnce_;

  // 拼图数据List 仅客户端内存
  //不是用来Save储存的 是为了判断条件使用的
  private System.Collections.Generic.List<int> AssembledIDListView = new System.Collections.Generic.List<int>();
  /// <summary>
  /// Packed form where word k holds IDs 32k to 32k+31, lowest bit first; written as field 2 under
  /// packed tag 18.
  /// </summary>
  private readonly pbc::RepeatedField<int> assembledIDList_ = new pbc::RepeatedField<int>();
  
	//使用分段进度时部分进度完成类型的拼图
	public JigsawData(int id,List<int> inList)
	{
		this.IJigsawID = id;
        this.HasDoneOnce = false;
        this.HasDoneAwardOnce = false;
                // An empty list leaves all three forms empty, since ConstructFromView is skipped.
                if(inList.Count > 0)
		{
			AssembledIDListView.AddRange(inList);
			ConstructFromView();
       }
	}

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public JigsawData() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public JigsawData(JigsawData other) : this() {
    iJigsawID_ = other.iJigsawID_;
    assembledIDList_ = other.assembledIDList_.Clone();
    hasDoneOnce_ = other.hasDoneOnce_;
    hasDoneAwardOnce_ = other.hasDoneAwardOnce_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    AssembledIDListView.AddRange(other.AssembledIDListView);
  }
	
	/// <summary>
	/// Sizes the bit array to the largest ID plus one and packs it into words. For IDs 0, 5 and 33:
	/// Max is 34, two words are needed (ceiling of 34/32), word 0 gets bits 0 and 5 (value 33) and
	/// word 1 gets bit 1 (value 2), so AssembledIDList becomes [33, 2]. The old words are cleared
	/// first so no stale word is left behind.
	/// </summary>
	void ConstructFromView()
	{
                UnityEngine.Debug.Log("ConstructFromView");
        // A negative ID throws when it indexes the bit array; the exception is only logged, and
        // the packed words keep their previous contents.
        try{
		  int Max = GetMaxAssembledID()+1;
		 if(Max > 0)
		 {
		 	AssembledIDListData = new BitArray(Max);
		  	foreach(int tmp in AssembledIDListView)
		  	{
		  		AssembledIDListData[tmp] = true;
		  	}
		  	
		  	int bitArrayForNumber = UnityEngine.Mathf.CeilToInt(Max/32.0F);
		  	int[] AssembledIDListNewData = new int[bitArrayForNumber];
		  	AssembledIDListData.CopyTo(AssembledIDListNewData,0);
		  	AssembledIDList.Clear();
		  	AssembledIDList.AddRange(AssembledIDListNewData);
	     }
          }catch(Exception e)
           {
                    UnityEngine.Debug.Log(" ConstructFromView Exception " +e.Message);
            }

           UnityEngine.Debug.Log("ConstructFromView End");
	}
	
	int GetMaxAssembledID()
	{
		// Starts at -1 so an empty view makes the caller's Max 0, and nothing is rebuilt.
		int head = -1;
		foreach(int tmp in AssembledIDListView)
		{
			if(tmp > head)
				head = tmp;
		}
		return head;

	}
	
  /// <summary>
  /// Decodes the packed words back into the bit array and the view. Each word gives 32 bits, so
  /// [33, 2] yields a 64-bit array with bits 0, 5 and 33 set, and the view gains 0, 5 and 33 in
  /// ascending order. The view is appended to without clearing, so calling this twice adds each ID
  /// twice.
  /// </summary>
  public void AfterConstruction()
  {
	if(AssembledIDList.Count > 0)
	{
	  AssembledIDListData = new BitArray(AssembledIDList.ToArray());

	   for (int i=0; i < AssembledIDListData.Length; i++) {
	   		
	    if (AssembledIDListData[i] == true) {

	     AssembledIDListView.Add(i);
	    }
           }
	}
  }

	/// <summary>
	/// Takes all three forms from target wholesale when target holds any ID this view lacks, and
	/// returns true. If every target ID is already here, nothing changes and it returns false. The
	/// result is a replacement, not a union: with this {1, 2} and target {2, 3}, ID 3 is missing,
	/// so this becomes {2, 3}. The ID and flags are never touched.
	/// </summary>
	public bool OverrideByTarget(JigsawData target)
	{
		foreach(int tmp in target.AssembledIDListView)
		{
			if(AssembledIDListView.IndexOf(tmp) < 0)
			{
				AssembledIDList.Clear();
                //重置之前记得客户端所有数据要重置
				AssembledIDList.AddRange(target.AssembledIDList);
                
				// The bit array is only ever replaced, never edited, so it may be shared; the view
				// list is edited in place, so it is copied.
				AssembledIDListData = target.AssembledIDListData;
				AssembledIDListView = new List<int>(target.AssembledIDListView);
                
				return true;
			}
		}

		return false;
	}
	
	/// <summary>
	/// Returns the live view list, not a copy; changes made through it do not reach the packed
	/// words until a later rebuild.
	/// </summary>
	public List<int> GetTargetMeshIDAssembledList()
	{
		return AssembledIDListView;
	}
	
	/// <summary>
	/// Returns false without change when GameUtil.UnorderedEqual reports that the given list
	/// matches the view. Otherwise it merges the given IDs into the view, drops duplicates, repacks
	/// the words and returns true.
	/// </summary>
	public bool UpdateJigsawData(List<int> assembledIDList)
	{
        if (GameUtil.UnorderedEqual<int>(assembledIDList, this.AssembledIDListView))
        {
			return false;
		}

		AssembledIDListView.AddRange(assembledIDList);
		
		AssembledIDListView = AssembledIDListView.Distinct().ToList();
		
		ConstructFromView();
        
		return true;

	}
	
	/// <summary>
	/// Empties the piece set in all three forms; the ID and flags stay.
	/// </summary>
	public void Clear()
	{
		AssembledIDList.Clear();
		AssembledIDListData = null;
		AssembledIDListView.Clear();
    }

  private static readonly pb::MessageParser<JigsawData> _parser = new pb::MessageParser<JigsawData>(() => new JigsawData());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<JigsawData> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::UserDataReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public JigsawData Clone() {
    return new JigsawData(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int IJigsawID {
    get { return iJigsawID_; }
    set {
      iJigsawID_ = value;
    }
  }

  private static readonly pb::FieldCodec<int> _repeated_assembledIDList_codec
      = pb::FieldCodec.ForInt32(18);
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<int> AssembledIDList {
    get { return assembledIDList_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool HasDoneOnce {
    get { return hasDoneOnce_; }
    set {
      hasDoneOnce_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool HasDoneAwardOnce {
    get { return hasDoneAwardOnce_; }
    set {
      hasDoneAwardOnce_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as JigsawData);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(JigsawData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (IJigsawID != other.IJigsawID) return false;
    // Compares only the packed words; the view and bit array play no part in equality or hashing.
    if(!assembledIDList_.Equals(other.assembledIDList_)) return false;
    if (HasDoneOnce != other.HasDoneOnce) return false;
    if (HasDoneAwardOnce != other.HasDoneAwardOnce) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (IJigsawID != 0) hash ^= IJigsawID.GetHashCode();
    hash ^= assembledIDList_.GetHashCode();
    if (HasDoneOnce != false) hash ^= HasDoneOnce.GetHashCode();
    if (HasDoneAwardOnce != false) hash ^= HasDoneAwardOnce.GetHashCode();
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
    // Fields at their default value (0 or false) are not written, and CalculateSize skips the same
    // ones so the sizes agree; tag 8 is field 1 as a varint.
    if (IJigsawID != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(IJigsawID);
    }
    assembledIDList_.WriteTo(output, _repeated_assembledIDList_codec);
    if (HasDoneOnce != false) {
      output.WriteRawTag(24);
      output.WriteBool(HasDoneOnce);
    }
    if (HasDoneAwardOnce != false) {
      output.WriteRawTag(32);
      output.WriteBool(HasDoneAwardOnce);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (IJigsawID != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(IJigsawID);
    }
    size += assembledIDList_.CalculateSize(_repeated_assembledIDList_codec);
    if (HasDoneOnce != false) {
      // One tag byte plus one byte for the bool.
      size += 1 + 1;
    }
    if (HasDoneAwardOnce != false) {
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(JigsawData other) {
    if (other == null) {
      return;
    }
    if (other.IJigsawID != 0) {
      IJigsawID = other.IJigsawID;
    }
    // Repeated words are appended rather than replaced, and the view is not updated here.
    assembledIDList_.Add(other.assembledIDList_);
    if (other.HasDoneOnce != false) {
      HasDoneOnce = other.HasDoneOnce;
    }
    if (other.HasDoneAwardOnce != false) {
      HasDoneAwardOnce = other.HasDoneAwardOnce;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // Reads until a tag of 0 marks the end of input; unrecognized tags are kept in _unknownFields
    // so that WriteTo writes them back out.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          IJigsawID = input.ReadInt32();
          break;
        }
        // Tag 18 is field 2 in packed form and tag 16 is the same field as single varints; both
        // forms are accepted.
        case 18:
        case 16: {
          assembledIDList_.AddEntriesFrom(input, _repeated_assembledIDList_codec);
          break;
        }
        case 24: {
          HasDoneOnce = input.ReadBool();
          break;
        }
        case 32: {
          HasDoneAwardOnce = input.ReadBool();
          break;
        }
      }
    }
  }

}

#endregion Designer generated code
