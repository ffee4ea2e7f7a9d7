/*
 * Builds the protobuf file descriptor for the BaseResp, BasicModel and BasicResp message types and
 * exposes it through Descriptor. The static constructor decodes the base64 descriptor bytes once
 * and binds each message to its CLR type, its parser and its property names, so that protobuf
 * reflection can map fields to C# properties.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
public static class BaseRespReflection {

    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
        get { return descriptor; }
    }
    /// <summary>
    /// The static constructor assigns this field, and the runtime runs that constructor before the
    /// first access to Descriptor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static BaseRespReflection() {
        byte[] descriptorData = global::System.Convert.FromBase64String(
            string.Concat(
                "Cg5CYXNlUmVzcC5wcm90byI6CghCYXNlUmVzcBIOCgZzdGF0dXMYASABKAUS",
                "DwoHbWVzc2FnZRgCIAEoCRINCgV0b2tlbhgDIAEoCSIMCgpCYXNpY01vZGVs",
                "IkMKCUJhc2ljUmVzcBIbCghiYXNlaW5mbxgBIAEoCzIJLkJhc2VSZXNwEhkK",
                "BGRhdGEYAiABKAsyCy5CYXNpY01vZGVsQgxaCi4vcHJvdG9idWZiBnByb3Rv",
                "Mw=="));
        // The empty array declares no dependency on other descriptors. BasicModel passes null for
        // its field names, so no properties are mapped for it.
        descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
            new pbr::FileDescriptor[] { },
            new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
                new pbr::GeneratedClrTypeInfo(typeof(global::BaseResp), global::BaseResp.Parser, new[]{ "Status", "Message", "Token" }, null, null, null, null),
                new pbr::GeneratedClrTypeInfo(typeof(global::BasicModel), global::BasicModel.Parser, null, null, null, null, null),
                new pbr::GeneratedClrTypeInfo(typeof(global::BasicResp), global::BasicResp.Parser, new[]{ "Baseinfo", "Data" }, null, null, null, null)
            }));
    }
    #endregion

}

#endregion Designer generated code
