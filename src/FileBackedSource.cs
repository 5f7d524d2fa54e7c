/*
 * Handles media items backed by a single file on disk. Copying is allowed, but delete, rename and
 * export are refused. Media info is read from the file at the node's parent path and applied to
 * the node. Output paths are built by adding fixed extensions or by delegating to naming helpers.
 * Disposal runs the local cleanup before the base disposal.
 */
using System;
using System.IO;

public class FileBackedSource : MediaFormatHandler
{
    public unsafe FileBackedSource(string path, FormatDescriptor* descriptor, IndexBlock* index, HeaderInfo* header, SessionState session) : base(path, descriptor, index, header, session)
    {
    }
    void Cleanup()
    {
    }
    protected bool LoadFileInfo(FileInfo file, ref ValueType info)
    {
        bool result = false;
        // Any earlier value in info is replaced. Nothing here catches exceptions, so a read
        // failure propagates instead of returning false.
        info = FileUtility.ReadMediaInfo(file.FullName);
        result = true;
        return result;
    }
    public override bool CanDelete(Node node)
    {
        bool result = false;
        return result;
    }
    public override bool CanCopy(Node node)
    {
        bool result = true;
        return result;
    }
    public override bool CanRename(FileInfo file)
    {
        bool result = false;
        return result;
    }
    public override unsafe bool CanExport(FileInfo file, FormatDescriptor* descriptor)
    {
        bool result = false;
        return result;
    }
    public override bool TryReadInfo(Node node)
    {
        bool result;
        FileInfo file = null;
        long end, start;
        ValueType info = null;
        result = false;
        // The file comes from the node's parent path, not from the node itself.
        file = new FileInfo(node.GetParent());
        start = 0L;
        // These bounds and the loaded info are passed unchanged to TransformValue.
        end = -1L;
        LoadFileInfo(file, ref info);
        node.TransformValue(info, start, end);
        result = true;
        return result;
    }
    public override bool TryCreateItem(FileInfo file, ref Node item)
    {
        // Each call builds a new Attachment from the file's full path and always reports success.
        item = new Attachment(file.FullName);
        bool result = true;
        return result;
    }
    public override unsafe DataBuffer* GetPreviewBuffer(Node node, bool bCreateForPreviewFlag, bool bSaveFlag)
    {
        DataBuffer* buffer = CreatePreviewBuffer(node, bCreateForPreviewFlag, bSaveFlag);
        return buffer;
    }
    public override string GetRecordingPath(Node node, string path)
    {
        // The node and path are forwarded with a fixed flag value to the base path builder.
        string result = BuildRecordingPath(node, path, 822083584u);
        return result;
    }
    public override string GetContPath(string path)
    {
        string result;
        string suffix = null;
        result = null;
        // The suffix starts as null and is filled by GetContainerSuffix before the ".cont" path is
        // built.
        FileNaming.GetContainerSuffix(ref suffix);
        result = FileUtility.BuildOutputPath(path, ".cont", suffix);
        return result;
    }
    public override string GetMpgPath(string path)
    {
        string result = null;
        result = FileUtility.BuildOutputPath(path, ".mpg", "");
        return result;
    }
    public override string GetAltPath(string path)
    {
        string result = null;
        result = FileNaming.GetAlternatePath(path);
        return result;
    }
    protected override void DisposeCore(bool disposing)
    {
        if (disposing)
        {
            // Because of the finally block, the base disposal still runs if Cleanup throws. On the
            // non-disposing path, Cleanup is skipped entirely.
            try
            {
                Cleanup();
            }
            finally
            {
                base.DisposeCore(true);
            }
        }
        else
        {
            base.DisposeCore(false);
        }
    }
}
