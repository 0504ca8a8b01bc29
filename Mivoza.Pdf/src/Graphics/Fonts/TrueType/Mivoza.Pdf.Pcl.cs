/*
 * Declares named integer codes and member contracts with no executable logic: a public enum of
 * font table tags, and, in Mivoza.Pdf.Pcl, internal enums, interfaces, one delegate and two
 * field-only classes. Each tag value packs four ASCII characters into an int, first character in
 * the highest byte, so it can be compared directly with a big-endian 32-bit value read from a font
 * file. Many internal enums reuse the same member names with different numbers, so a name means
 * something only together with its enum type, and converting between these enums by name or by
 * value does not carry meaning across. The only state is held by FileHelper's static dictionaries
 * and StreamLayout's instance fields.
 */
using System;
using System.Collections.Generic;
using System.IO;


namespace Mivoza.Pdf.Graphics.Fonts.TrueType
{
    /// <summary>
    /// EditorBrowsable Never hides the enum from IntelliSense in other projects, but it stays
    /// public and callable.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public enum PdfTrueTypeTags
    {
        /// <summary>
        /// Example of the packing: 0x74746366 splits into bytes 0x74, 0x74, 0x63, 0x66, which are
        /// the ASCII letters t, t, c, f, matching the member name.
        /// </summary>
        Ttcf = 0x74746366,
        Otto = 0x4F54544F,
        True = 0x74727565,
        Typ1 = 0x74797031,
        Head = 0x68656164,
        Maxp = 0x6D617870,
        Cmap = 0x636D6170,
        Name = 0x6E616D65,
        Post = 0x706F7374,
        Hhea = 0x68686561,
        Hmtx = 0x686D7478,
        /// <summary>
        /// The third byte, 0x2F, is a slash, which is why the member name differs from the
        /// four-character tag.
        /// </summary>
        Os2 = 0x4F532F32,
        Loca = 0x6C6F6361,
        Glyf = 0x676C7966,
        /// <summary>
        /// The low byte 0x20 is a space, because tags are always four bytes and shorter names are
        /// padded with spaces.
        /// </summary>
        Cff = 0x43464620
    }
}

namespace Mivoza.Pdf.Pcl
{
    /// <summary>
    /// Numbering starts at 2, so default(ActivatorService), which is 0, has no named member and
    /// Enum.IsDefined returns false for it.
    /// </summary>
    internal enum ActivatorService
    {
        activeValues = 2,
        lastUri = 3,
        activeGenerator = 4,
        nameCollection = 5
    }
    /// <summary>
    /// Several members share a value: activeValues and lastUri are 0, activeGenerator and
    /// nameCollection are 1, currentOutput and parentUri are 6, and outputPosition and currentUrl
    /// are 9. C# allows these aliases; they compare equal, cannot be separate case labels in one
    /// switch, and ToString may print either name.
    /// </summary>
    internal enum BuilderToken
    {
        optionsDisposed = 3,
        activeValues = 0,
        activeGenerator = 1,
        lastUri = 0,
        outputPosition = 9,
        currentUrl = 9,
        currentOutput = 6,
        valuesCollection = 7,
        variableCache = 8,
        rootOutput = 5,
        nameCollection = 1,
        parentUri = 6,
        activePath = 2,
        nextMessage = 4
    }
    /// <summary>
    /// Members 1 to 8 are contiguous, then two far larger values follow; 0 is unnamed, so a
    /// default-initialized field holds no named member.
    /// </summary>
    internal enum ComponentList
    {
        optionsDisposed = 6,
        activeValues = 1,
        activeGenerator = 3,
        lastUri = 2,
        nameCollection = 4,
        activePath = 5,
        nextMessage = 7,
        rootOutput = 8,
        parentUri = 32946,
        currentOutput = 32773
    }
    internal enum ConditionCollection
    {
        activeValues = 0,
        lastUri = 1,
        activeGenerator = 2,
        nameCollection = 3,
        activePath = 4,
        optionsDisposed = 5
    }
    /// <summary>
    /// Flags permits bitwise combinations; with only the value 1 named, 0 stands for no flag set
    /// and prints as "0".
    /// </summary>
    [Flags]
    internal enum ConfigCollection
    {
        activeValues = 1
    }
    /// <summary>
    /// Values have gaps, for example 259 to 262 and 342 to 512, so stepping through members with
    /// arithmetic can produce unnamed values; use Enum.IsDefined when a cast value must be named.
    /// </summary>
    internal enum ConfigProvider
    {
        activeValues = 254,
        lastUri = 255,
        activeGenerator = 256,
        nameCollection = 257,
        activePath = 258,
        optionsDisposed = 259,
        nextMessage = 262,
        rootOutput = 263,
        parentUri = 264,
        currentOutput = 265,
        valuesCollection = 266,
        variableCache = 269,
        currentUrl = 270,
        outputPosition = 271,
        filterPosition = 272,
        messageHeader = 273,
        parentGenerator = 274,
        activeLine = 277,
        pathAvailable = 278,
        reasonInitialized = 279,
        urlHeader = 280,
        urlList = 281,
        previousKeywords = 282,
        rootSession = 283,
        filterInitialized = 284,
        sessionDisposed = 285,
        previousMessage = 286,
        outputDisposed = 287,
        namesID = 288,
        childReason = 289,
        urlCount = 290,
        sessionCollection = 291,
        managerToken = 292,
        childData = 293,
        firstContainer = 296,
        containerAvailable = 297,
        versionList = 301,
        lockPosition = 305,
        messagePosition = 306,
        previousUrl = 315,
        lockCount = 316,
        lineLength = 317,
        variableCount = 318,
        childName = 319,
        colorInitialized = 320,
        uriCount = 321,
        outputLength = 322,
        linePosition = 323,
        rootFilter = 324,
        cancelAvailable = 325,
        timerLength = 332,
        wrapperCount = 333,
        childUri = 334,
        userDataAvailable = 336,
        versionMap = 337,
        containerEnabled = 338,
        pathToken = 339,
        firstWrapper = 340,
        previousPath = 341,
        dataPosition = 342,
        pathInstance = 512,
        childWrapper = 513,
        activeCategory = 514,
        dataCache = 515,
        userDataHandle = 517,
        currentNode = 518,
        nodeCount = 519,
        activeTimer = 520,
        managerHeader = 521,
        windowCount = 529,
        activeNames = 530,
        windowSet = 531,
        managerSet = 532,
        currentSyncObject = 33432
    }
    internal enum ContextLayout
    {
        activeValues = 0,
        lastUri = 1,
        activeGenerator = 2,
        nameCollection = 3,
        activePath = 4,
        optionsDisposed = 5
    }
    internal enum DeploymentProvider
    {
        activeValues = 0,
        lastUri = 1,
        activeGenerator = 2,
        nameCollection = 3
    }
    /// <summary>
    /// Any void method taking a Stream, a StoreManager and a long can be bound; the invoker returns
    /// nothing, so failure can only surface as an exception.
    /// </summary>
    internal delegate void DockingPaneInvoker(Stream sourceStream, StoreManager saveContext, long objectNumber);
    internal enum DomainDesigner
    {
        activeValues = 0,
        lastUri = 1,
        activeGenerator = 2,
        nameCollection = 3,
        activePath = 4
    }
    internal enum EditorSite
    {
        activeValues = 0,
        lastUri = 1,
        activeGenerator = 2
    }
    /// <summary>
    /// An implementer has no default bodies to inherit and must provide all eight members: one
    /// property and seven methods.
    /// </summary>
    internal interface EmulatorContext
    {
        int InsertActivity { get; }
        short HidePage();
        int ToggleDrive();
        int OpenDialog();
        int CloseStub();
        void CheckCondition(int activeValues);
        byte BatchBuildFile();
        void ReplaceOptions(byte[] activeValues, int lastUri, int activeGenerator);
    }
    /// <summary>
    /// Holds no instance data; all six fields are static and shared by every caller in the process.
    /// </summary>
    internal class FileHelper
    {
        /// <summary>
        /// Static fields without initializers start as null, so reading one before assigning it
        /// throws NullReferenceException.
        /// </summary>
        internal static Dictionary<string, int> currentOutput;
        internal static Dictionary<string, int> colorDisposed;
        internal static Dictionary<string, int> activeCategoryAndactiveGenerator;
        internal static Dictionary<string, int> dataCacheAndactiveGenerator;
        internal static Dictionary<string, int> userDataHandleAndactiveGenerator;
        internal static Dictionary<string, int> nodeCountAndactiveGenerator;
    }
    internal enum IconEventArgs
    {
        activeValues = 0,
        lastUri = 1,
        activeGenerator = 2
    }
    internal enum NetworkLayout
    {
        activeValues = 0,
        lastUri = 1,
        activeGenerator = 2,
        nameCollection = 3,
        activePath = 4,
        optionsDisposed = 5
    }
    internal enum NetworkManager
    {
        activeValues = 0,
        lastUri = 1,
        activeGenerator = 2,
        nameCollection = 3,
        activePath = 4
    }
    internal enum PaneProvider
    {
        activeValues = 0,
        lastUri = 1
    }
    internal enum PathTable
    {
        activeValues = 0,
        lastUri = 1,
        activeGenerator = 2,
        nameCollection = 3,
        activePath = 4,
        optionsDisposed = 5,
        nextMessage = 6,
        rootOutput = 7,
        parentUri = 8,
        currentOutput = 9,
        valuesCollection = 10,
        variableCache = 11,
        currentUrl = 12,
        outputPosition = 13,
        filterPosition = 14,
        messageHeader = 15,
        parentGenerator = 16,
        activeLine = 17,
        pathAvailable = 18,
        reasonInitialized = 19,
        urlHeader = 20,
        urlList = 21,
        previousKeywords = 22,
        rootSession = 23,
        filterInitialized = 24,
        sessionDisposed = 25,
        previousMessage = 26,
        outputDisposed = 27,
        namesID = 28,
        childReason = 29,
        urlCount = 30,
        sessionCollection = 21
    }
    /// <summary>
    /// Numbering runs from 1 to 8 with no zero member, so default(PluginTree) is unnamed.
    /// </summary>
    internal enum PluginTree
    {
        activeValues = 1,
        lastUri = 2,
        activeGenerator = 3,
        nameCollection = 4,
        activePath = 5,
        optionsDisposed = 6,
        nextMessage = 7,
        rootOutput = 8
    }
    /// <summary>
    /// Every member works on plain ints except DisableOptions and OpenPage, which take or return
    /// the PartitionProvider and PartitionContext types.
    /// </summary>
    internal interface QueueConverter
    {
        int RemoveServer { get; }
        int AddOptions { get; }
        int DisposeNetwork(int activeValues);
        int SplitPane(int activeValues);
        int ClearLine(int activeValues);
        int UncheckQueue(int activeValues);
        int CopyOutline(int activeValues, int lastUri, int activeGenerator);
        int TestDialog(int activeValues, int lastUri, int activeGenerator);
        void ExitVector(int activeValues, int lastUri);
        int IncreaseComponent(int activeValues, int lastUri);
        int UncheckDevice(int activeValues, int lastUri);
        int ViewAddin(int activeValues);
        int Change(int activeValues);
        PartitionProvider DisableOptions(PartitionProvider activeValues);
        PartitionContext OpenPage(int activeValues, int lastUri);
    }
    internal enum ReferenceContext
    {
        activeValues = 0,
        lastUri = 1
    }
    /// <summary>
    /// Extends QueueConverter, so an implementer must satisfy both interfaces' members, including
    /// both OpenPage declarations.
    /// </summary>
    internal interface ServerSerializer : QueueConverter
    {
        /// <summary>
        /// The new modifier hides the inherited OpenPage with an identical signature. One public
        /// method can satisfy both declarations, or each can get its own explicit implementation; a
        /// call through a ServerSerializer reference binds here, a call through QueueConverter
        /// binds to the base declaration.
        /// </summary>
        new PartitionContext OpenPage(int activeValues, int lastUri);
        DirectorySet BatchBuildResource(int activeValues, int lastUri, int activeGenerator, PartitionContext nameCollection, DirectorySet activePath);
        DirectorySet ListProcess(int activeValues, int lastUri, int activeGenerator, PartitionContext nameCollection, DirectorySet activePath);
    }
    internal enum ServerStack
    {
        activeValues = 0,
        lastUri = 1,
        activeGenerator = 2,
        nameCollection = 3
    }
    /// <summary>
    /// Mutable fields with no constructor: a new instance holds 0, null and three zero bytes until
    /// callers assign them.
    /// </summary>
    internal class StreamLayout
    {
        internal int activeValues;
        internal SelectionOptions lastUri;
        internal byte activeGenerator;
        internal byte nameCollection;
        internal byte activePath;
    }
    /// <summary>
    /// Values 0 to 6 are contiguous, then rootOutput is 8; casting 7 yields an unnamed value.
    /// </summary>
    internal enum StreamOptions
    {
        activeValues = 0,
        lastUri = 1,
        activeGenerator = 2,
        nameCollection = 3,
        activePath = 4,
        optionsDisposed = 5,
        nextMessage = 6,
        rootOutput = 8
    }
    /// <summary>
    /// Values run contiguously from 0 to 23, so a cast from an int n gives a named member exactly
    /// when n is in that range.
    /// </summary>
    internal enum StubFactory
    {
        activeValues = 0,
        lastUri = 1,
        activeGenerator = 2,
        nameCollection = 3,
        activePath = 4,
        optionsDisposed = 5,
        nextMessage = 6,
        rootOutput = 7,
        parentUri = 8,
        currentOutput = 9,
        valuesCollection = 10,
        variableCache = 11,
        currentUrl = 12,
        outputPosition = 13,
        filterPosition = 14,
        messageHeader = 15,
        parentGenerator = 16,
        activeLine = 17,
        pathAvailable = 18,
        reasonInitialized = 19,
        urlHeader = 20,
        urlList = 21,
        previousKeywords = 22,
        rootSession = 23
    }
    /// <summary>
    /// Like QueueConverter, most members map ints to ints; ReduceBookmark and CloneAssistant take a
    /// DirectorySet plus an int and return a DirectorySet.
    /// </summary>
    internal interface TextFileScope
    {
        int FormatDeployment { get; }
        int OpenProcess { get; }
        int SearchDatabase { get; }
        int AddSelection { get; }
        int CopyNetwork { get; }
        int QuoteOutline { get; }
        int ConnectTextFile(int activeValues);
        int CopyToolbar(int activeValues);
        int RemoveConfig(int activeValues, int lastUri);
        int CloseResource(int activeValues, int lastUri);
        int ConnectPath(int activeValues);
        void UncheckVector(int activeValues, int lastUri);
        int CheckPlugin(int activeValues);
        int SelectDevice(int activeValues);
        PartitionProvider TogglePage(PartitionProvider activeValues);
        int SplitAssembly(int activeValues);
        DirectorySet ReduceBookmark(DirectorySet activeValues, int lastUri);
        DirectorySet CloneAssistant(DirectorySet activeValues, int lastUri);
    }
    internal enum ToolbarEventArgs
    {
        activeValues = 0,
        lastUri = 1,
        activeGenerator = 2,
        nameCollection = 3,
        activePath = 4
    }
    /// <summary>
    /// AssignObjectNumber returns a long, while Write returns nothing; both take the context as a
    /// plain object, so an implementer must cast it to the type it expects.
    /// </summary>
    internal interface ToolboxEditor
    {
        long Number { get; }
        long AssignObjectNumber(object saveContext, long objectNumber);
        void Write(object saveContext, long objectNumber);
    }
}
