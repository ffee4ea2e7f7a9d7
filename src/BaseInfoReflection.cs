/*
 * Builds the protobuf file descriptor for three message types once, in a static constructor, and
 * exposes it through a read-only property. The descriptor bytes are decoded from embedded Base64
 * text. They are then registered with CLR type info that ties each message class and its parser to
 * its property names, so reflection over those messages goes through this one shared descriptor.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

/// <summary>Holder for reflection information generated from BaseInfo.proto</summary>
public static partial class BaseInfoReflection {
  #region Descriptor
  /// <summary>File descriptor for BaseInfo.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  /// <summary>
  /// Assigned only by the static constructor, which the runtime runs before the first access to
  /// Descriptor, so the getter never sees it unset.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  static BaseInfoReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "Cg5CYXNlSW5mby5wcm90byLMAQoIQmFzZUluZm8SDQoFYXBwaWQYASABKAUS",
          "DgoGcmVnaW9uGAIgASgJEhEKCWRldmljZV9pZBgDIAEoCRIMCgRpbWVpGAQg",
          "ASgJEgwKBGlkZmEYBSABKAkSDAoEaWRmdhgGIAEoCRIKCgJvcxgHIAEoCRIP",
          "Cgd2ZXJzaW9uGAggASgJEg4KBnVzZXJpZBgJIAEoCRISCgphY2NvdW50X2lk",
          "GAogASgJEhQKDGFjY291bnRfdHlwZRgLIAEoCRINCgV0b2tlbhgMIAEoCSIM",
          "CgpCYXNpY1F1ZXJ5IkIKCEJhc2ljUmVxEhsKCGJhc2VpbmZvGAEgASgLMgku",
          "QmFzZUluZm8SGQoEZGF0YRgCIAEoCzILLkJhc2ljUXVlcnlCDFoKLi9wcm90",
          "b2J1ZmIGcHJvdG8z"));
    // The empty array means no other proto files are listed as dependencies. Each property-name
    // array is matched to its message's fields in order, and BasicQuery registers no property
    // names.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::BaseInfo), global::BaseInfo.Parser, new[]{ "Appid", "Region", "DeviceId", "Imei", "Idfa", "Idfv", "Os", "Version", "Userid", "AccountId", "AccountType", "Token" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::BasicQuery), global::BasicQuery.Parser, null, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::BasicReq), global::BasicReq.Parser, new[]{ "Baseinfo", "Data" }, null, null, null, null)
        }));
  }
  #endregion

}

#endregion Designer generated code
