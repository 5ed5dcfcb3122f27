/*
 * Namespaces that the files name only in using directives: no type is taken from them, but each
 * must exist for its using line to compile.
 */
namespace CollectionsWithoutNativeSupport { }
namespace Modio.AppEngine { }
namespace Modio.Binary { }
namespace Modio.Classes { }
namespace Modio.Collections { }
namespace Modio.Controls { }
namespace Modio.Core.Controls.Themed { }
namespace Modio.Core.Controls.Themes { }
namespace Modio.Core.Data { }
namespace Modio.Core.Enums { }
namespace Modio.Core.Extensions { }
namespace Modio.Core.Hashing { }
namespace Modio.Core.IO.GameSave { }
namespace Modio.Core.NGC { }
namespace Modio.Core.Plugins { }
namespace Modio.Core.Structures.BattleCrypt { }
namespace Modio.Core.UI { }
namespace Modio.Core.Xbox.IO.Fast { }
namespace Modio.Extensions { }
namespace Modio.FileSystem { }
namespace Modio.FileSystems { }
namespace Modio.Forms { }
namespace Modio.Fusion { }
namespace Modio.Hexifier { }
namespace Modio.IO { }
namespace Modio.Logging { }
namespace Modio.Settings { }
namespace Modio.Texture { }
namespace Modio.UI { }
namespace Modio.UI.Controls.Themed { }
namespace Modio.WinUSB { }
namespace Modio.Windows { }
