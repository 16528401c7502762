/*
 * Sends request and reply commands to a vision sensor over the connection opened by the base
 * channel class. It covers login, products, system status, the image queue, Ethernet, sensors and
 * smart link tables. Most command methods check disposal and take the SyncCommands lock. They then
 * call InitializeBothBuffers with a group letter, write a sub-command and its arguments into
 * Request, send it, and read reply lines from Response, usually ending with ReceiveEndReply.
 * Connect must run first because it caches the firmware version and image sensor info, and many
 * methods pick their reply layout from that version or skip the device call entirely. Sensor
 * commands briefly switch the device's selected product and switch it back afterwards, and smart
 * link methods choose one of two protocol paths by firmware major version.
 */
namespace Cognex.Telvaren.Intellect.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Net;
    using Cognex.Telvaren.Diagnostics;
    using Cognex.Telvaren.Exceptions;
    using Cognex.Telvaren.Intellect;

    /// <summary>
    /// This class defines a command interface for vision sensors/controllers.
    /// </summary>
    internal class TelvarenIntellectCommandChannel : TelvarenIntellectChannel
    {
        /// <summary>
        /// Set only by Connect. Many commands read it through FirmwareVersion to choose a reply
        /// layout or to skip the device call on older firmware.
        /// </summary>
        private TelvarenIntellectFirmwareVersion _firmwareVersion;
        /// <summary>
        /// Set only by Connect. GetProductInfo uses its ImageSizeX and ImageSizeY to replace a
        /// window edge of 32767 with the last pixel column or row.
        /// </summary>
        private TelvarenIntellectImageSensorInfo _imageSensorInfo;

        public const int TestComPort = 3833;

        public TelvarenIntellectFirmwareVersion FirmwareVersion
        {
            get
            {
                // Returns the value cached at connection time without contacting the device.
                // Commands that branch on it therefore see the firmware reported at Connect.
                return _firmwareVersion;
            }
        }

        public override void Connect(IPAddress ipAddress)
        {
            // Delegates to the two-argument overload with IntellectDefaultPort, so the firmware
            // and image sensor queries also run on this path.
            Connect(ipAddress, IntellectDefaultPort);
        }

        public override void Connect(IPAddress ipAddress, int port)
        {
            // The base connection must be open before the two queries below, because both send
            // commands over it.
            base.Connect(ipAddress, port);

            // This must be cached before any command that branches on FirmwareVersion runs.
            // LogUserIn, GetUserCount, GetProductInfo, AddProduct, GetSystemSerialNumber,
            // GetQueuedImageInfo and the smart link methods all do.
            _firmwareVersion = GetFirmwareVersion();
            // Cached so that GetProductInfo can resolve 32767 window edges without a second query.
            _imageSensorInfo = GetImageSensorInfo();
        }

        //***********************
        // Public command methods
        //***********************

        public TelvarenIntellectLoginResult LogUserIn(string userName, string password, string reason)
        {
            // Logs a user in on the device and returns the device's login code, access rights
            // bitmask and full user name.
            ThrowIfDisposed();

            // Firmware 2.0 through 2.4 is answered locally without contacting the device, so the
            // user name is not checked here. The result reports NoDatabase, every rights bit set
            // (uint.MaxValue) and an empty name. For example, 2.4 takes this path, while 2.5 and
            // 1.x query the device.
            if ((FirmwareVersion.Major == 2) && (FirmwareVersion.Minor < 5))
            {
                var noDatabaseResult = new TelvarenIntellectLoginResult();
                noDatabaseResult.AccessRights = uint.MaxValue;
                noDatabaseResult.FullUserName = "";
                noDatabaseResult.ErrorCode = TelvarenIntellectLoginCode.NoDatabase;
                return noDatabaseResult;
            }

            // This check comes after the firmware gate, so a null user name on 2.0–2.4 firmware
            // still returns NoDatabase instead of throwing.
            if (userName == null)
                throw new ArgumentNullException("userName");

            // A null password and a null reason are sent as empty fields, so the tab-separated
            // request keeps all three fields.
            if (password == null)
                password = "";

            if (reason == null)
                reason = "";

            lock (SyncCommands)
            {
                // GetUserCount uses the same 'A' group letter with a different sub-command.
                InitializeBothBuffers('A');

                // The request is 'L', then the user name, password and reason, with a tab written
                // after each field, including the last.
                Request.WriteUInt8('L');
                Request.WriteString(userName);
                Request.WriteUInt8('\t');
                // Only the password goes through WriteEncryptedString; the name and reason are
                // written as plain strings.
                Request.WriteEncryptedString(password);
                Request.WriteUInt8('\t');
                Request.WriteString(reason);
                Request.WriteUInt8('\t');

                Request.Send();

                // The reply is one line holding, in order, a 32-bit login code, 32-bit access
                // rights and the full user name.
                Response.ReceiveReplyLine();

                var loginResult = new TelvarenIntellectLoginResult();

                loginResult.ErrorCode = (TelvarenIntellectLoginCode)Response.ReadUInt32();
                loginResult.AccessRights = Response.ReadUInt32();
                loginResult.FullUserName = Response.ReadString();

                Response.ReceiveEndReply();

                // When the cached firmware reports VersionValid as false, bit 0x20 is cleared from
                // the rights the device returned. For example, 0x3F becomes 0x1F, and 0x0F is left
                // unchanged.
                if (!FirmwareVersion.VersionValid)
                    loginResult.AccessRights = loginResult.AccessRights & ~(uint)0x20;

                return loginResult;
            }
        }

        public int GetUserCount()
        {
            // Counts the lines returned for the 'A' group's 'Q' request. Each line adds one and is
            // not parsed.
            ThrowIfDisposed();

            // Same firmware gate as LogUserIn: 2.0 through 2.4 returns 0 without contacting the
            // device.
            if ((FirmwareVersion.Major == 2) && (FirmwareVersion.Minor < 5))
                return 0;

            lock (SyncCommands)
            {
                InitializeBothBuffers('A');

                Request.WriteUInt8('Q');

                Request.Send();

                int userCount = 0;

                // Stops when ReceiveNextReplyLine returns false, so a reply with no lines gives 0.
                while (Response.ReceiveNextReplyLine())
                    userCount++;

                return userCount;
            }
        }

        public TelvarenIntellectProductsInfo GetProductsInfo()
        {
            // The timing scope wraps the disposal check, the wait for the lock and the whole
            // exchange, and records them under the GetProductsInfo performance counter.
            using (TelvarenIntellectPerformanceCounters.GetProductsInfo.Timing())
            {
                ThrowIfDisposed();

                lock (SyncCommands)
                {
                    InitializeBothBuffers('P');

                    Request.WriteUInt8('Q');

                    Request.Send();

                    // The first line holds the selected, inspection and power-on product IDs as
                    // 16-bit values. Each following line holds one product's ID and name.
                    Response.ReceiveReplyLine();

                    var productsInfo = new TelvarenIntellectProductsInfo();
                    
                    productsInfo.Products = new List<TelvarenIntellectProduct>();
                    productsInfo.SelectedProduct = Response.ReadInt16();
                    productsInfo.InspectionProduct = Response.ReadInt16();
                    productsInfo.PowerOnProduct = Response.ReadInt16();

                    // Products are added in the order the device sends them. GetAllSensors,
                    // DeleteSensor, AddSensor and the smart link sensor methods call this method
                    // to learn the current selection.
                    while (Response.ReceiveNextReplyLine())
                    {
                        TelvarenIntellectProduct product;
                        product.ID = Response.ReadInt16();
                        product.Name = Response.ReadString();
                        productsInfo.Products.Add(product);
                    }

                    // Just in case our product ID values are out-of-range.
                    if (productsInfo.FindProduct(productsInfo.SelectedProduct) == null)
                        productsInfo.SelectedProduct = -1;

                    // Each of the three IDs is checked on its own. For example, with products 1
                    // and 2 listed, a selected ID of 3 becomes -1 while an inspection ID of 2 is
                    // kept.
                    if (productsInfo.FindProduct(productsInfo.InspectionProduct) == null)
                        productsInfo.InspectionProduct = -1;

                    if (productsInfo.FindProduct(productsInfo.PowerOnProduct) == null)
                        productsInfo.PowerOnProduct = -1;

                    return productsInfo;
                }
            }
        }

        public TelvarenIntellectProductInfo GetProductInfo(short productId)
        {
            // Reads one product's settings. The reply layout depends on whether productId is -1
            // and on the firmware major version, and the reads below must follow that layout
            // exactly.
            ThrowIfDisposed();

            lock (SyncCommands)
            {
                InitializeBothBuffers('P');

                Request.WriteUInt8('Q');
                // The ID is sent even when it is -1; in that case the two lines read below for a
                // real product are not read.
                Request.WriteInt16(productId);

                Request.Send();

                var productInfo = new TelvarenIntellectProductInfo();

                // For a real product, the first line gives its ID and name. For -1, the name is
                // the resource text DefaultProduct.
                if (productId != -1)
                {
                    Response.ReceiveReplyLine();

                    productInfo.ID = Response.ReadInt16();
                    productInfo.Name = Response.ReadString();
                }
                else
                {
                    productInfo.ID = -1;
                    productInfo.Name = TelvarenIntellectResources.Text(TelvarenIntellectName.DefaultProduct);
                }

                if (productId != -1)
                {
                    // On the second line, a leading signed byte is discarded, then three flag
                    // bytes and a 16-bit digital ID are read.
                    Response.ReceiveReplyLine();

                    Response.ReadInt8();
                    productInfo.Active = (Response.ReadUInt8() != 0);
                    productInfo.SavedToFlash = (Response.ReadUInt8() != 0);
                    productInfo.Modified = (Response.ReadUInt8() != 0);
                    productInfo.DigitalID = Response.ReadInt16();
                }
                else
                {
                    // For -1 the flags are fixed: inactive, not saved to flash, modified, and
                    // digital ID -1.
                    productInfo.Active = false;
                    productInfo.SavedToFlash = false;
                    productInfo.Modified = true;
                    productInfo.DigitalID = -1;
                }

                // Firmware major 1 sends fifteen 32-bit settings and a window of 32-bit edges.
                // Every other major sends a shorter line of mixed widths.
                if (FirmwareVersion.Major == 1)
                {
                    // For a real product, firmware 1 sends one more line before the settings line,
                    // and that line is skipped unread.
                    if (productId != -1)
                        Response.ReceiveReplyLine();

                    Response.ReceiveReplyLine();

                    productInfo.ImageAcquisionType = Response.ReadUInt32();
                    productInfo.TriggerEventType = Response.ReadUInt32();
                    productInfo.DelayAfterTrigger = Response.ReadUInt32();
                    productInfo.CountAfterTrigger = Response.ReadUInt32();
                    productInfo.LineTriggerType = Response.ReadUInt32();
                    productInfo.LineTriggerTime = Response.ReadUInt32();
                    productInfo.LineTriggerCount = Response.ReadUInt32();
                    productInfo.ExposureTime = Response.ReadUInt32();
                    productInfo.Gain = Response.ReadUInt32();
                    productInfo.DigitizingRate = Response.ReadUInt32();
                    productInfo.IlluminationEnabled = Response.ReadUInt32();
                    productInfo.ActiveStrobes = Response.ReadUInt32();
                    productInfo.CountinuousIlluminationLevel = Response.ReadUInt32();
                    productInfo.AntiBloomingEnabled = Response.ReadUInt32();
                    productInfo.AntiBloomingLevel = Response.ReadUInt32();

                    int left, top, right, bottom;
                    left = Response.ReadInt32();
                    top = Response.ReadInt32();
                    right = Response.ReadInt32();
                    // A right edge of 32767, the largest Int16, is replaced with the sensor's last
                    // pixel column. For example, ImageSizeX 640 gives 639.
                    if (right == 32767)
                        right = _imageSensorInfo.ImageSizeX - 1;
                    bottom = Response.ReadInt32();
                    if (bottom == 32767)
                        bottom = _imageSensorInfo.ImageSizeY - 1;

                    // Edges are inclusive, so each size is the far edge minus the near edge plus
                    // 1. For example, left 10, top 20, right 109 and bottom 219 give Rectangle(10,
                    // 20, 100, 200).
                    productInfo.ImageWindow = new Rectangle(left, top, right - left + 1, bottom - top + 1);

                    // LinesBeforeTrigger is optional in this layout. It is read only when at least
                    // four bytes remain in the line and is 0 otherwise.
                    if (Response.BytesLeftInLine >= 4)
                        productInfo.LinesBeforeTrigger = Response.ReadUInt32();
                    else
                        productInfo.LinesBeforeTrigger = 0;
                }
                else
                {
                    // In this layout, signed reads are cast to UInt32, so a negative value wraps
                    // around. For example, an exposure of -1 becomes 4294967295.
                    Response.ReceiveReplyLine();

                    productInfo.ExposureTime = (UInt32)Response.ReadInt32();
                    productInfo.AntiBloomingEnabled = Response.ReadUInt8();
                    productInfo.IlluminationEnabled = Response.ReadUInt8();
                    productInfo.DelayAfterTrigger = (UInt32)Response.ReadInt32();
                    productInfo.AntiBloomingLevel = (UInt32)Response.ReadInt16();
                    productInfo.Gain = (UInt32)Response.ReadInt16();
                    
                    int left, top, right, bottom;
                    left = Response.ReadInt16();
                    top = Response.ReadInt16();
                    right = Response.ReadInt16();
                    // Same 32767 rule as the major-1 layout, applied here to 16-bit edges.
                    if (right == 32767)
                        right = _imageSensorInfo.ImageSizeX - 1;
                    bottom = Response.ReadInt16();
                    if (bottom == 32767)
                        bottom = _imageSensorInfo.ImageSizeY - 1;
                    productInfo.ImageWindow = new Rectangle(left, top, right - left + 1, bottom - top + 1);

                    // A single byte between the window and the strobes is read and discarded to
                    // keep the following fields aligned.
                    Response.ReadInt8();
                    productInfo.ActiveStrobes = Response.ReadUInt16();
                    productInfo.DigitizingRate = Response.ReadUInt16();

                    // Fields this layout does not send get fixed values, so callers see every
                    // field set: 0 for most, 100 for LineTriggerTime and 1000 for
                    // CountinuousIlluminationLevel.
                    productInfo.ImageAcquisionType = 0;
                    productInfo.TriggerEventType = 0;
                    productInfo.CountAfterTrigger = 0;
                    productInfo.LineTriggerType = 0;
                    productInfo.LineTriggerTime = 100;
                    productInfo.LineTriggerCount = 0;
                    productInfo.CountinuousIlluminationLevel = 1000;
                    productInfo.LinesBeforeTrigger = 0;
                }

                Response.ReceiveEndReply();

                return productInfo;
            }
        }

        public void SetPowerOnProduct(short productId)
        {
            // Sends 'p' with the 16-bit product ID. Only ReceiveEndReply is read back.
            ThrowIfDisposed();

            lock (SyncCommands)
            {
                InitializeBothBuffers('P');

                Request.WriteUInt8('p');
                Request.WriteInt16(productId);

                Request.Send();

                Response.ReceiveEndReply();
            }
        }

        public void SetInspectionProduct(short productId)
        {
            // Sends 'I' with the product ID. GetProductsInfo reports the result as
            // InspectionProduct.
            ThrowIfDisposed();

            lock (SyncCommands)
            {
                InitializeBothBuffers('P');

                Request.WriteUInt8('I');
                Request.WriteInt16(productId);

                Request.Send();

                Response.ReceiveEndReply();
            }
        }

        public void SetSelectedProduct(short productId)
        {
            // Sends 'S' with the product ID. The sensor methods below call this to switch products
            // and then to restore the previous one.
            ThrowIfDisposed();

            lock (SyncCommands)
            {
                InitializeBothBuffers('P');

                Request.WriteUInt8('S');
                Request.WriteInt16(productId);

                Request.Send();

                Response.ReceiveEndReply();
            }
        }

        public TelvarenIntellectProduct AddProduct(string productName)
        {
            // Sends 'A' with the name written through WriteStringIfNotNull, then returns the ID
            // and name from the device's reply line.
            ThrowIfDisposed();

            lock (SyncCommands)
            {
                InitializeBothBuffers('P');

                Request.WriteUInt8('A');
                Request.WriteStringIfNotNull(productName);

                Request.Send();

                Response.ReceiveReplyLine();

                TelvarenIntellectProduct product;

                product.ID = Response.ReadInt16();

                // Firmware 1 returns the name quoted; other majors return it as a plain string.
                if (FirmwareVersion.Major == 1)
                    product.Name = Response.ReadQuotedString();
                else
                    product.Name = Response.ReadString();

                Response.ReceiveEndReply();

                return product;
            }
        }

        public void RemoveProduct(short productId)
        {
            // Sends 'D' with the product ID. Only ReceiveEndReply is read.
            ThrowIfDisposed();

            lock (SyncCommands)
            {
                InitializeBothBuffers('P');

                Request.WriteUInt8('D');
                Request.WriteInt16(productId);

                Request.Send();

                Response.ReceiveEndReply();
            }
        }

        public void SaveProductToFlash(short productId)
        {
            // Flash commands share the 'F' prefix; 'S' here and 'D' in DeleteProductFromFlash
            // choose the operation for the given product.
            ThrowIfDisposed();

            lock (SyncCommands)
            {
                InitializeBothBuffers('P');

                Request.WriteUInt8('F');
                Request.WriteUInt8('S');
                Request.WriteInt16(productId);

                Request.Send();

                Response.ReceiveEndReply();
            }
        }

        public void DeleteProductFromFlash(short productId)
        {
            // Same 'F' prefix as SaveProductToFlash, with 'D' as the second byte.
            ThrowIfDisposed();

            lock (SyncCommands)
            {
                InitializeBothBuffers('P');

                Request.WriteUInt8('F');
                Request.WriteUInt8('D');
                Request.WriteInt16(productId);

                Request.Send();

                Response.ReceiveEndReply();
            }
        }

        public void SetImageWindow(short productId, Rectangle imageWindow)
        {
            // Sends 'P', the product ID and 'W', then the window as inclusive corners. This is the
            // inverse of how GetProductInfo builds ImageWindow.
            ThrowIfDisposed();

            lock (SyncCommands)
            {
                InitializeBothBuffers('P');

                Request.WriteUInt8('P');
                Request.WriteInt16(productId);
                Request.WriteUInt8('W');
                Request.WriteInt16((short)imageWindow.X);
                Request.WriteInt16((short)imageWindow.Y);
                // Rectangle's Right and Bottom are exclusive, so 1 is subtracted. For example, X
                // 10 and Width 100 give Right 110, which is sent as 109; all four values are cast
                // to short.
                Request.WriteInt16((short)(imageWindow.Right - 1));
                Request.WriteInt16((short)(imageWindow.Bottom - 1));

                Request.Send();

                Response.ReceiveEndReply();
            }
        }

        private TelvarenIntellectSmartLinkInfo GetSmartLinkInfoIntellect(short productId)
        {
            // Reads all smart link tables of a product with the tagged 'Z' query used on firmware
            // major 1. It has no disposal check of its own; GetSmartLinkInfo checks before
            // dispatching here.
            var smartLinkInfo = new TelvarenIntellectSmartLinkInfo();

            smartLinkInfo.ProductId = productId;

            // For -1 the result carries only the product ID; no command is sent and Tables is left
            // unassigned.
            if (productId == -1)
                return smartLinkInfo;

            lock (SyncCommands)
            {
                InitializeBothBuffers('P');

                Request.WriteUInt8('Z');
                Request.WriteInt16(productId);

                // Table ID 0 is written before the 'Q' sub-command. The reply then starts with a
                // table count.
                Request.WriteUInt16(0);
                Request.WriteUInt8('Q');

                Request.Send();

                // ReceiveReply is used instead of ReceiveReplyLine. Each value that follows is
                // read with ReadDataTag and the tag expected at that point.
                Response.ReceiveReply();

                Response.ReadDataTag(TelvarenIntellectDataTag.SmartLinkNumTables);
                ushort tableCount = Response.ReadUInt16();

                smartLinkInfo.Tables = new TelvarenIntellectSmartLinkTable[tableCount];

                for (int tableIndex = 0; tableIndex < tableCount; tableIndex++)
                {
                    Response.ReadDataTag(TelvarenIntellectDataTag.SmartLinkId);
                    ushort tableId = Response.ReadUInt16();

                    Response.ReadDataTag(TelvarenIntellectDataTag.SmartLinkTableName);
                    string name = Response.ReadQuotedString();

                    Response.ReadDataTag(TelvarenIntellectDataTag.SmartLinkTableId);
                    ushort sensorId = Response.ReadUInt16();

                    Response.ReadDataTag(TelvarenIntellectDataTag.SmartLinkTableSize);
                    ushort rowCount = Response.ReadUInt16();
                    ushort columnCount = Response.ReadUInt16();

                    // A table with more than 50 rows or columns throws
                    // TelvarenCommunicationException, with the counts placed in the Comm_SmartLink
                    // text. For example, 51 by 10 throws and 50 by 50 is accepted.
                    if ((columnCount > 50) || (rowCount > 50))
                    {
                        string exceptionMessage = TelvarenIntellectResources.Text(
                            TelvarenIntellectException.Comm_SmartLink);
                        string message = string.Format(exceptionMessage, rowCount, columnCount);

                        throw new TelvarenCommunicationException(message);
                    }

                    TelvarenIntellectSmartLinkTable table = new TelvarenIntellectSmartLinkTable(
                        tableId, sensorId, name, rowCount, columnCount);

                    // Cells arrive row by row. Each cell has its own tag, then its row and column,
                    // a fail character, a placeholder flag and a quoted expression.
                    for (ushort row = 0; row < rowCount; row++)
                    {
                        for (ushort column = 0; column < columnCount; column++) 
                        {
                            Response.ReadDataTag(TelvarenIntellectDataTag.SmartLinkTableData);
                            Response.ReadUInt16(row);
                            Response.ReadUInt16(column);

                            var cell = new TelvarenIntellectSmartLinkCell();

                            cell.FailChar = (char)Response.ReadUInt8();
                            cell.PlaceHolderZero = (Response.ReadUInt8() != 0);
                            cell.Expression = Response.ReadQuotedString();

                            table.SetCell(row, column, cell);
                        }
                    }

                    // Tables are stored in the order received, so the array index is not the table
                    // ID.
                    smartLinkInfo.Tables[tableIndex] = table;
                }

                return smartLinkInfo;
            }
        }

        private ushort AddSmartLinkTableIntellect(short productId, ushort tableId)
        {
            // Sends 'Z', the product ID, the table ID and 'A', then returns the 16-bit ID read
            // after the SmartLinkId tag. AddSmartLinkTable performs the disposal check.
            lock (SyncCommands)
            {
                InitializeBothBuffers('P');

                Request.WriteUInt8('Z');
                Request.WriteInt16(productId);

                Request.WriteUInt16(tableId);
                Request.WriteUInt8('A');

                Request.Send();

                Response.ReceiveReplyLine();

                Response.ReadDataTag(TelvarenIntellectDataTag.SmartLinkId);
                ushort result = Response.ReadUInt16();

                Response.ReceiveEndReply();

                return result;
            }
        }

        private void DeleteSmartLinkTableIntellect(short productId, ushort tableId)
        {
            // Sends 'Z', the product ID, the table ID and 'R'. Only ReceiveEndReply is read.
            lock (SyncCommands)
            {
                InitializeBothBuffers('P');

                Request.WriteUInt8('Z');
                Request.WriteInt16(productId);

                Request.WriteUInt16(tableId);
                Request.WriteUInt8('R');

                Request.Send();

                Response.ReceiveEndReply();
            }
        }

        private void SetSmartLinkTableSizeIntellect(short productId, ushort tableId, ushort rowCount, ushort columnCount)
        {
            // In this layout the row count is written before the column count, the opposite of
            // SetSmartLinkTableSizeFrameWork.
            lock (SyncCommands)
            {
                InitializeBothBuffers('P');

                Request.WriteUInt8('Z');
                Request.WriteInt16(productId);

                Request.WriteUInt16(tableId);
                Request.WriteUInt8('S');
                Request.WriteUInt16(rowCount);
                Request.WriteUInt16(columnCount);

                Request.Send();

                Response.ReceiveEndReply();
            }
        }

        private void SetSmartLinkTableCellIntellect(short productId, ushort tableId, ushort rowIndex, ushort columnIndex,
            TelvarenIntellectSmartLinkCell cell)
        {
            // The lowercase 's' sets one cell, while the uppercase 'S' in
            // SetSmartLinkTableSizeIntellect sets the size. The expression is written quoted,
            // matching how GetSmartLinkInfoIntellect reads it.
            lock (SyncCommands)
            {
                InitializeBothBuffers('P');

                Request.WriteUInt8('Z');
                Request.WriteInt16(productId);

                Request.WriteUInt16(tableId);
                Request.WriteUInt8('s');
                Request.WriteUInt16(rowIndex);
                Request.WriteUInt16(columnIndex);

                Request.WriteUInt8(cell.FailChar);
                Request.WriteUInt8(cell.PlaceHolderZero);
                Request.WriteQuotedString(cell.Expression);

                Request.Send();

                Response.ReceiveEndReply();
            }
        }

        //*******
        // System
        //*******

        private TelvarenIntellectFirmwareVersion GetFirmwareVersion()
        {
            // Called by Connect before _firmwareVersion is assigned, so this method must not read
            // FirmwareVersion itself.
            ThrowIfDisposed();

            lock (SyncCommands)
            {
                InitializeBothBuffers('Y');

                Request.WriteUInt8('V');

                Request.Send();

                Response.ReceiveReplyLine();

                var firmwareVersion = new TelvarenIntellectFirmwareVersion();

                // The fixed part is build type, major, minor and refresh bytes, a 16-bit build, a
                // 32-bit date and a color flag byte.
                firmwareVersion.BuildType = (TelvarenIntellectBuildType)Response.ReadUInt8();
                firmwareVersion.Major = Response.ReadUInt8();
                firmwareVersion.Minor = Response.ReadUInt8();
                firmwareVersion.Refresh = Response.ReadUInt8();
                firmwareVersion.Build = Response.ReadUInt16();
                firmwareVersion.Date = Response.ReadUInt32();
                firmwareVersion.Color = (Response.ReadUInt8() != 0);
                // These defaults stand when the optional tail is absent or rejected.
                firmwareVersion.FactoryVersion = 0;
                firmwareVersion.VersionValid = true;

                // An optional eight-byte tail holds a factory version and a validity flag, and it
                // is applied only when the flag is 0 or 1. For example, flag 1 sets VersionValid
                // true with the factory version, while flag 7 leaves the defaults.
                if (Response.BytesLeftInLine >= 8)
                {
                    uint factoryVersion = Response.ReadUInt32();
                    uint versionValid = Response.ReadUInt32();

                    if ((versionValid == 0) || (versionValid == 1))
                    {
                        firmwareVersion.FactoryVersion = factoryVersion;
                        firmwareVersion.VersionValid = (versionValid == 0) ? false : true;
                    }
                }

                Response.ReceiveEndReply();

                return firmwareVersion;
            }
        }

        public void TriggerInspection()
        {
            // Sends the 'Y' group's 'I' sub-command. Only ReceiveEndReply is read back.
            ThrowIfDisposed();

            lock (SyncCommands)
            {
                InitializeBothBuffers('Y');

                Request.WriteUInt8('I');

                Request.Send();

                Response.ReceiveEndReply();
            }
        }

        public TelvarenIntellectSystemStatus GetSystemStatus()
        {
            // Timed under the GetSystemStatus performance counter, including the wait for the
            // lock.
            using (TelvarenIntellectPerformanceCounters.GetSystemStatus.Timing())
            {
                ThrowIfDisposed();

                lock (SyncCommands)
                {
                    InitializeBothBuffers('Y');

                    Request.WriteUInt8('Q');
                    
                    Request.Send();

                    // One line holds three plus/minus flags, a 32-bit trigger period, a CPU load
                    // byte, 32-bit available flash and a 32-bit clock.
                    Response.ReceiveReplyLine();

                    var systemStatus = new TelvarenIntellectSystemStatus();

                    systemStatus.Inspecting = Response.ReadPlusMinus();
                    systemStatus.InternalTrigger = Response.ReadPlusMinus();
                    systemStatus.DigitalSelection = Response.ReadPlusMinus();
                    systemStatus.TriggerPeriod = Response.ReadInt32();
                    systemStatus.CpuLoad = Response.ReadUInt8();
                    systemStatus.FlashAvailable = Response.ReadInt32();
                    systemStatus.Clock = Response.ReadUInt32();

                    Response.ReceiveEndReply();

                    return systemStatus;
                }
            }
        }

        public void EnableInspections(bool enable)
        {
            ThrowIfDisposed();

            lock (SyncCommands)
            {
                InitializeBothBuffers('Y');

                // Only the plus/minus value follows the group letter, with no sub-command byte.
                // SetInternalTrigger, by contrast, prefixes its plus/minus with 'p'.
                Request.WritePlusMinus(enable);

                Request.Send();

                Response.ReceiveEndReply();
            }
        }

        public string GetSystemName()
        {
            ThrowIfDisposed();

            lock (SyncCommands)
            {
                InitializeBothBuffers('Y');

                // Sends 'N' and reads one string from a single reply line.
                Request.WriteUInt8('N');

                Request.Send();

                Response.ReceiveReplyLine();

                string name = Response.ReadString();

                Response.ReceiveEndReply();

                return name;
            }
        }

        public string GetSystemSerialNumber()
        {
            ThrowIfDisposed();

            // Only firmware 1.3 and later 1.x versions query the device. Any other major, or 1.0
            // through 1.2, returns "Unknown"; for example, 2.6 and 1.2 both give "Unknown".
            if ((FirmwareVersion.Major != 1) || (FirmwareVersion.Minor < 3))
                return "Unknown";

            lock (SyncCommands)
            {
                InitializeBothBuffers('Y');

                Request.WriteUInt8('v');

                Request.Send();

                Response.ReceiveReplyLine();

                string serialNumber = Response.ReadString();

                Response.ReceiveEndReply();

                return serialNumber;
            }
        }

        public TelvarenIntellectSystemTypeInfo GetSystemTypeInfo()
        {
            ThrowIfDisposed();

            lock (SyncCommands)
            {
                InitializeBothBuffers('Y');

                Request.WriteUInt8('q');

                Request.Send();

                Response.ReceiveReplyLine();

                var systemTypeInfo = new TelvarenIntellectSystemTypeInfo();

                // The fixed part is a CPU type byte, a 16-bit clock, an FPU flag, 32-bit RAM and
                // flash sizes, and a 32-bit diagnostics version.
                systemTypeInfo.CPUType = (TelvarenIntellectCpuType)Response.ReadUInt8();
                systemTypeInfo.CPUClock = Response.ReadUInt16();
                systemTypeInfo.FPUPresent = (Response.ReadUInt8() != 0);
                systemTypeInfo.InstalledRAM = Response.ReadUInt32();
                systemTypeInfo.InstalledFlash = Response.ReadUInt32();
                systemTypeInfo.DiagnosticsVersion = Response.ReadInt32();

                // The bytes left after the fixed part decide the width of the two trailing fields.
                // Four bytes give two 16-bit values, three give a 16-bit and then an 8-bit value,
                // two give two bytes, and none gives Unknown for both.
                switch (Response.BytesLeftInLine)
                {
                    case 4:
                        systemTypeInfo.SystemType = (TelvarenIntellectSystemType)Response.ReadUInt16();
                        systemTypeInfo.ImagingType = (TelvarenIntellectImagerType)Response.ReadUInt16();
                        break;
                    case 3:
                        systemTypeInfo.SystemType = (TelvarenIntellectSystemType)Response.ReadUInt16();
                        systemTypeInfo.ImagingType = (TelvarenIntellectImagerType)Response.ReadUInt8();
                        break;
                    case 2:
                        systemTypeInfo.SystemType = (TelvarenIntellectSystemType)Response.ReadUInt8();
                        systemTypeInfo.ImagingType = (TelvarenIntellectImagerType)Response.ReadUInt8();
                        break;
                    case 0:
                        systemTypeInfo.SystemType = TelvarenIntellectSystemType.Unknown;
                        systemTypeInfo.ImagingType = TelvarenIntellectImagerType.Unknown;
                        break;
                    // Any other remainder, such as 1 byte or more than 4, throws
                    // TelvarenCommunicationException without a message.
                    default:
                        throw new TelvarenCommunicationException();
                }

                Response.ReceiveEndReply();

                return systemTypeInfo;
            }
        }

        public void SetInternalTrigger(bool internalTrigger)
        {
            ThrowIfDisposed();

            lock (SyncCommands)
            {
                InitializeBothBuffers('Y');

                // The 'p' sub-command is followed by the plus/minus flag.
                Request.WriteUInt8('p');
                Request.WritePlusMinus(internalTrigger);

                Request.Send();

                Response.ReceiveEndReply();
            }
        }

        public void SetTriggerPeriod(int triggerPeriod)
        {
            ThrowIfDisposed();

            lock (SyncCommands)
            {
                InitializeBothBuffers('Y');

                Request.WriteUInt8('P');
                // The period is sent as a signed 32-bit value. No range check is made before
                // sending.
                Request.WriteInt32(triggerPeriod);

                Request.Send();

                Response.ReceiveEndReply();
            }
        }

        public TelvarenIntellectImageSensorInfo GetImageSensorInfo()
        {
            // Called by Connect. It reads the model ID from the header line, then scans the sensor
            // description lines for the entry with that ID.
            ThrowIfDisposed();

            lock (SyncCommands)
            {
                InitializeBothBuffers('I');

                Request.WriteUInt8('C');

                Request.Send();

                Response.ReceiveReplyLine();

                short modelId = Response.ReadInt16();

                // Three header bytes after the model ID are read and discarded.
                Response.ReadUInt8();
                Response.ReadUInt8();
                Response.ReadUInt8();

                // This value is returned unchanged when no description lines follow the header.
                TelvarenIntellectImageSensorInfo imageSensor = default(TelvarenIntellectImageSensorInfo);

                while (Response.ReceiveNextReplyLine())
                {
                    imageSensor.ID = Response.ReadInt16();
                    imageSensor.ImageSizeX = Response.ReadInt16();
                    imageSensor.ImageSizeY = Response.ReadInt16();
                    imageSensor.PixelSizeX = Response.ReadInt16();
                    imageSensor.PixelSizeY = Response.ReadInt16();
                    imageSensor.Name = Response.ReadString();
                    // Each line overwrites the same struct, so if no ID matches, the result is the
                    // last entry read. After a match, the loop stops reading lines.
                    if (imageSensor.ID == modelId)
                        break;
                }

                Response.ReceiveEndReply();

                return imageSensor;
            }
        }

        public string GetFirmwareName()
        {
            ThrowIfDisposed();

            lock (SyncCommands)
            {
                // The 'I' group is sent with no sub-command byte, and the reply is one string.
                InitializeBothBuffers('I');

                Request.Send();

                Response.ReceiveReplyLine();

                string name = Response.ReadString();

                Response.ReceiveEndReply();

                return name;
            }
        }

        public void SetImageQueueStrategy(TelvarenIntellectImageQueueStrategy strategy)
        {
            ThrowIfDisposed();

            lock (SyncCommands)
            {
                InitializeBothBuffers('I');

                // Sends 'D' followed by the strategy enum cast to a byte.
                Request.WriteUInt8('D');
                Request.WriteUInt8((byte)strategy);

                Request.Send();

                Response.ReceiveEndReply();
            }
        }

        public void LockImageQueue(bool lockQueue)
        {
            ThrowIfDisposed();

            lock (SyncCommands)
            {
                InitializeBothBuffers('I');

                // Sends 'L' to lock the queue or 'U' to unlock it.
                Request.WriteUInt8(lockQueue ? 'L' : 'U');

                Request.Send();

                Response.ReceiveEndReply();
            }
        }

        public TelvarenIntellectImageQueueInfo GetImageQueueInfo()
        {
            ThrowIfDisposed();

            lock (SyncCommands)
            {
                InitializeBothBuffers('I');

                Request.WriteUInt8('Q');

                Request.Send();

                // The first line holds the strategy byte. Each following line holds one queued
                // image's 32-bit ID, result byte and 16-bit product ID.
                Response.ReceiveReplyLine();

                var imageQueueInfo = new TelvarenIntellectImageQueueInfo();

                imageQueueInfo.Strategy = (TelvarenIntellectImageQueueStrategy)Response.ReadUInt8();

                List<TelvarenIntellectQueuedImage> images = new List<TelvarenIntellectQueuedImage>();

                while (Response.ReceiveNextReplyLine())
                {
                    TelvarenIntellectQueuedImage image;

                    image.ID = Response.ReadInt32();
                    image.ProductResult = Response.ReadInt8();
                    image.ProductId = Response.ReadInt16();

                    // Inserting at index 0 reverses the received order. For example, images
                    // received as 5, 6, 7 end up as [7, 6, 5].
                    images.Insert(0, image);
                }

                imageQueueInfo.Images = images.ToArray();

                return imageQueueInfo;
            }
        }

        public TelvarenIntellectQueuedImageInfo GetQueuedImageInfo(int imageId)
        {
            ThrowIfDisposed();

            lock (SyncCommands)
            {
                InitializeBothBuffers('I');

                Request.WriteUInt8('Q');
                // The image ID follows 'Q'. GetImageQueueInfo sends 'Q' alone.
                Request.WriteInt32(imageId);

                Request.Send();

                var queuedImageInfo = new TelvarenIntellectQueuedImageInfo();

                // Firmware 1 sends the product ID, lock count and result first, 32-bit strobes and
                // a quoted name.
                if (FirmwareVersion.Major == 1)
                {
                    Response.ReceiveReplyLine();

                    queuedImageInfo.ProductId = Response.ReadInt16();
                    queuedImageInfo.LockCount = Response.ReadInt16();
                    queuedImageInfo.ProductResult = Response.ReadInt8();

                    Response.ReceiveReplyLine();

                    queuedImageInfo.ExposureTime = Response.ReadUInt32();
                    queuedImageInfo.Antiblooming = (Response.ReadUInt8() != 0);
                    queuedImageInfo.Illumination = (Response.ReadUInt8() != 0);

                    Int16 iLeft, iTop, iRight, iBottom;
                    iLeft = Response.ReadInt16();
                    iTop = Response.ReadInt16();
                    iRight = Response.ReadInt16();
                    iBottom = Response.ReadInt16();
                    // The corners are inclusive. For example, iLeft 0 and iRight 639 give a width
                    // of 640.
                    queuedImageInfo.Window = new Rectangle(iLeft, iTop, iRight - iLeft + 1, iBottom - iTop + 1);

                    queuedImageInfo.DelayAfterSync = Response.ReadUInt32();
                    queuedImageInfo.AntibloomingLevel = Response.ReadInt16();
                    queuedImageInfo.GainLevel = Response.ReadInt16();
                    queuedImageInfo.ActiveStrobes = Response.ReadUInt32();

                    Response.ReceiveReplyLine();

                    queuedImageInfo.Name = Response.ReadQuotedString();
                }
                else
                {
                    Response.ReceiveReplyLine();

                    // The other layout sends the result first, then four 32-bit values that are
                    // discarded, then the product ID and lock count. It also has 16-bit strobes
                    // and a plain name.
                    queuedImageInfo.ProductResult = Response.ReadInt8();
                    Response.ReadUInt32();
                    Response.ReadUInt32();
                    Response.ReadUInt32();
                    Response.ReadUInt32();
                    queuedImageInfo.ProductId = Response.ReadInt16();
                    queuedImageInfo.LockCount = Response.ReadInt16();

                    Response.ReceiveReplyLine();

                    queuedImageInfo.ExposureTime = Response.ReadUInt32();
                    queuedImageInfo.Antiblooming = (Response.ReadUInt8() != 0);
                    queuedImageInfo.Illumination = (Response.ReadUInt8() != 0);

                    Int16 iLeft, iTop, iRight, iBottom;
                    iLeft = Response.ReadInt16();
                    iTop = Response.ReadInt16();
                    iRight = Response.ReadInt16();
                    iBottom = Response.ReadInt16();
                    queuedImageInfo.Window = new Rectangle(iLeft, iTop, iRight - iLeft + 1, iBottom - iTop + 1);

                    queuedImageInfo.DelayAfterSync = Response.ReadUInt32();
                    queuedImageInfo.AntibloomingLevel = Response.ReadInt16();
                    queuedImageInfo.GainLevel = Response.ReadInt16();
                    queuedImageInfo.ActiveStrobes = Response.ReadUInt16();

                    Response.ReceiveReplyLine();

                    queuedImageInfo.Name = Response.ReadString();
                }

                Response.ReceiveEndReply();

                return queuedImageInfo;
            }
        }

        public void ReleaseImageFromQueue(int imageId)
        {
            ThrowIfDisposed();

            lock (SyncCommands)
            {
                InitializeBothBuffers('I');

                Request.WriteUInt8('R');
                // Sends 'R' and the 32-bit image ID taken from GetImageQueueInfo or
                // GetQueuedImageInfo. Only ReceiveEndReply is read.
                Request.WriteInt32(imageId);

                Request.Send();

                Response.ReceiveEndReply();
            }
        }

        //**********
        // Ethernet
        //**********

        public string GetMacAddress()
        {
            ThrowIfDisposed();

            lock (SyncCommands)
            {
                InitializeBothBuffers('K');

                Request.WriteUInt8('Q');

                Request.Send();

                Response.ReceiveReplyLine();

                // A leading 32-bit value is discarded before the six address bytes.
                Response.ReadInt32();

                byte[] macAddress = new byte[6];
                Response.ReadBytes(macAddress, 0, 6);

                // Each byte becomes two uppercase hex digits joined by dashes. For example, bytes
                // 0A 0B 0C 0D 0E 0F give "0A-0B-0C-0D-0E-0F".
                string result = string.Format("{0}-{1}-{2}-{3}-{4}-{5}",
                    macAddress[0].ToString("X2"),
                    macAddress[1].ToString("X2"),
                    macAddress[2].ToString("X2"),
                    macAddress[3].ToString("X2"),
                    macAddress[4].ToString("X2"),
                    macAddress[5].ToString("X2"));

                // The remaining reply lines are read and ignored until ReceiveNextReplyLine
                // returns false.
                while (Response.ReceiveNextReplyLine())
                    continue;

                return result;
            }
        }

        //*******
        // Tools
        //*******

        public TelvarenIntellectSensor[] GetAllSensors(short productId)
        {
            // Sensor commands act on the device's selected product. This method selects productId
            // only if it is not already selected, queries the sensors, then restores the previous
            // selection.
            ThrowIfDisposed();

            // The lock is held across the nested calls. C#'s lock lets the same thread enter it
            // again, so the select, query and restore steps are not interleaved with another
            // thread's commands.
            lock (SyncCommands)
            {
                TelvarenIntellectProductsInfo productsInfo = GetProductsInfo();

                if (productsInfo.SelectedProduct != productId)
                    SetSelectedProduct(productId);

                InitializeBothBuffers('S');

                Request.WriteUInt8('Q');

                Request.Send();

                List<TelvarenIntellectSensor> sensors = new List<TelvarenIntellectSensor>();

                // Each line holds a sensor's 16-bit ID, 16-bit type and name.
                while (Response.ReceiveNextReplyLine())
                {
                    TelvarenIntellectSensor sensor;
                    sensor.ID = Response.ReadInt16();
                    sensor.Type = Response.ReadInt16();
                    sensor.Name = Response.ReadString();
                    sensors.Add(sensor);

                    // The list throws when it reaches 300 entries, so at most 299 sensors are
                    // returned; a 300th line throws TelvarenCommunicationException.
                    if (sensors.Count == 300)
                    {
                        string msg = TelvarenIntellectResources.Text(TelvarenIntellectException.Comm_Tools);
                        throw new TelvarenCommunicationException(msg);
                    }
                }

                // For example, if product 2 is selected and 4 is requested, the device is switched
                // to 4 for the query and back to 2 afterwards.
                if (productsInfo.SelectedProduct != productId)
                    SetSelectedProduct(productsInfo.SelectedProduct);

                return sensors.ToArray();
            }
        }

        public void DeleteSensor(short productId, short sensorId)
        {
            // Uses the same select, command and restore pattern as GetAllSensors, sending 'D' with
            // the sensor ID.
            ThrowIfDisposed();

            lock (SyncCommands)
            {
                TelvarenIntellectProductsInfo productsInfo = GetProductsInfo();

                if (productsInfo.SelectedProduct != productId)
                    SetSelectedProduct(productId);

                InitializeBothBuffers('S');

                Request.WriteUInt8('D');
                Request.WriteInt16(sensorId);

                Request.Send();

                Response.ReceiveEndReply();

                if (productsInfo.SelectedProduct != productId)
                    SetSelectedProduct(productsInfo.SelectedProduct);
            }
        }

        public TelvarenIntellectSensor AddSensor(short productId, TelvarenIntellectSensorType sensorType)
        {
            // Uses the same select and restore pattern. Type comes from the argument, and ID and
            // name come from the device's reply line.
            ThrowIfDisposed();

            lock (SyncCommands)
            {
                TelvarenIntellectProductsInfo productsInfo = GetProductsInfo();

                if (productsInfo.SelectedProduct != productId)
                    SetSelectedProduct(productId);

                InitializeBothBuffers('S');

                Request.WriteUInt8('A');
                Request.WriteInt16((short)sensorType);

                Request.Send();

                Response.ReceiveReplyLine();

                TelvarenIntellectSensor sensor;
                sensor.Type = (short)sensorType;
                sensor.ID = Response.ReadInt16();
                sensor.Name = Response.ReadString();

                Response.ReceiveEndReply();

                if (productsInfo.SelectedProduct != productId)
                    SetSelectedProduct(productsInfo.SelectedProduct);

                return sensor;
            }
        }

        public TelvarenIntellectSmartLinkTable GetSmartLinkSensor(short productId, short sensorId)
        {
            // Reads one smart link table stored as a sensor, for firmware other than major 1. The
            // reply is a fixed series of lines, of which only the name, a table sensor ID byte and
            // the size are kept.
            ThrowIfDisposed();

            lock (SyncCommands)
            {
                var productsInfo = GetProductsInfo();

                if (productsInfo.SelectedProduct != productId)
                    SetSelectedProduct(productId);

                InitializeBothBuffers('S');

                Request.WriteUInt8('Q');

                Request.WriteInt16(sensorId);

                Request.Send();

                Response.ReceiveReplyLine();
                // The first line holds the sensor ID, a discarded byte and the sensor name used as
                // the table name.
                Response.ReadInt16(sensorId);
                Response.ReadUInt8();
                string sensorName = Response.ReadString();

                // Every later read depends on this exact sequence of ReceiveReplyLine calls.
                // Adding or removing one shifts all the fields that follow.
                Response.ReceiveReplyLine();

                Response.ReceiveReplyLine();
                Response.ReadString();

                Response.ReceiveReplyLine();

                Response.ReceiveReplyLine();
                Response.ReadUInt32();

                Response.ReceiveReplyLine();

                Response.ReceiveReplyLine();
                Response.ReadUInt16();
                Response.ReadString();

                Response.ReceiveReplyLine();
                // This single byte becomes the table's sensor ID.
                byte tableSensorId = Response.ReadUInt8();

                Response.ReceiveReplyLine();

                Response.ReceiveReplyLine();
                // Here the column count comes before the row count, the opposite of the tagged
                // layout. Both are still limited to 50.
                ushort columns = Response.ReadUInt16();
                ushort rows = Response.ReadUInt16();

                if ((columns > 50) || (rows > 50))
                {
                    string exceptionMessage = TelvarenIntellectResources.Text(
                            TelvarenIntellectException.Comm_SmartLink);
                    string message = string.Format(exceptionMessage, rows, columns);

                    throw new TelvarenCommunicationException(message);
                }

                // The sensor ID is cast to ushort to serve as the table ID. For example, 12 stays
                // 12, while -1 would become 65535.
                TelvarenIntellectSmartLinkTable table = new TelvarenIntellectSmartLinkTable(
                    (ushort)sensorId, tableSensorId, sensorName, rows, columns);

                // Cells are read only if another line follows. Each cell is on its own line:
                // column, row, fail character, placeholder flag, a discarded 16-bit value and the
                // expression.
                if (Response.ReceiveNextReplyLine())
                {
                    for (ushort row = 0; row < rows; row++)
                    {
                        for (ushort column = 0; column < columns; column++)
                        {
                            Response.ReadUInt16(column);
                            Response.ReadUInt16(row);
                            var cell = new TelvarenIntellectSmartLinkCell();

                            cell.FailChar = (char)Response.ReadUInt8();
                            cell.PlaceHolderZero = (Response.ReadUInt8() != 0);
                            Response.ReadUInt16();
                            cell.Expression = Response.ReadString();

                            table.SetCell(row, column, cell);
                            // Moves to the next cell's line. The row and column loops, not this
                            // return value, decide how many cells are read.
                            Response.ReceiveNextReplyLine();
                        }
                    }
                }

                if (productsInfo.SelectedProduct != productId)
                    SetSelectedProduct(productsInfo.SelectedProduct);

                return table;
            }
        }

        private void SetSmartLinkTableSizeFrameWork(short productId, ushort tableId, ushort rowCount,
        ushort columnCount)
        {
            // Sends 'P', the table ID and the byte 5, then the column count before the row count,
            // inside the usual select and restore pattern.
            lock (SyncCommands)
            {
                TelvarenIntellectProductsInfo productsInfo = GetProductsInfo();

                if (productsInfo.SelectedProduct != productId)
                    SetSelectedProduct(productId);

                InitializeBothBuffers('S');

                Request.WriteUInt8('P');
                Request.WriteUInt16(tableId);

                Request.WriteUInt8(5);
                Request.WriteUInt16(columnCount);
                Request.WriteUInt16(rowCount);

                Request.Send();

                Response.ReceiveEndReply();

                if (productsInfo.SelectedProduct != productId)
                    SetSelectedProduct(productsInfo.SelectedProduct);
            }
        }

        private TelvarenIntellectSmartLinkInfo GetSmartLinkInfoFrameWork(short productId)
        {
            // Builds the table list by listing the product's sensors and fetching each type-15
            // sensor with GetSmartLinkSensor. Each fetch repeats the select and restore steps.
            var smartLinkInfo = new TelvarenIntellectSmartLinkInfo();

            smartLinkInfo.ProductId = productId;

            // For -1 no command is sent and Tables is left unassigned, unlike the empty array
            // returned for a product without tables.
            if (productId == -1)
                return smartLinkInfo;

            TelvarenIntellectSensor[] sensors = GetAllSensors(productId);

            var tables = new List<TelvarenIntellectSmartLinkTable>();

            foreach (var sensor in sensors)
            {
                if (sensor.Type == 15)//sensor is smartlink table
                {
                    TelvarenIntellectSmartLinkTable table = GetSmartLinkSensor(productId, sensor.ID);
                    tables.Add(table);
                }
            }

            smartLinkInfo.Tables = tables.ToArray();
            return smartLinkInfo;
        }

        private ushort AddSmartLinkTableFrameWork(short productId, ushort tableId)
        {
            // A new table is added as a SmartLink sensor, and its sensor ID, cast to ushort, is
            // returned as the table ID.
            return (ushort)AddSensor(productId, TelvarenIntellectSensorType.SmartLink).ID;
        }

        private void DeleteSmartLinkTableFrameWork(short productId, ushort tableId)
        {
            // The table ID is cast back to short as the sensor ID, reversing the cast made when
            // the table was added.
            DeleteSensor(productId, (short)tableId);
        }

        private void SetSmartLinkTableCellFrameWork(short productId, ushort tableId, ushort rowIndex, ushort columnIndex,
            TelvarenIntellectSmartLinkCell cell)
        {
            // Sends 'P', the table ID and the byte 6, then the column index before the row index.
            // The fail character, the placeholder flag as a signed byte, a 16-bit expression
            // length and the expression follow.
            lock (SyncCommands)
            {
                TelvarenIntellectProductsInfo productsInfo = GetProductsInfo();

                if (productsInfo.SelectedProduct != productId)
                    SetSelectedProduct(productId);

                InitializeBothBuffers('S');

                Request.WriteUInt8('P');
                Request.WriteUInt16(tableId);

                Request.WriteUInt8(6);
                Request.WriteUInt16(columnIndex);
                Request.WriteUInt16(rowIndex);

                Request.WriteUInt8(cell.FailChar);
                Request.WriteInt8(cell.PlaceHolderZero);
                // The length is the expression's character count; for example, "A+B" sends 3.
                // Expression must be non-null because its Length is read.
                Request.WriteUInt16((ushort)cell.Expression.Length);
                Request.WriteString(cell.Expression);

                Request.Send();

                Response.ReceiveEndReply();

                if (productsInfo.SelectedProduct != productId)
                    SetSelectedProduct(productsInfo.SelectedProduct);
            }
        } 

        //*************
        // Smart Links
        //*************

        public TelvarenIntellectSmartLinkInfo GetSmartLinkInfo(short productId)
        {
            ThrowIfDisposed();

            // Firmware major 1 uses the tagged 'Z' table commands. Every other major treats tables
            // as type-15 sensors under the 'S' group.
            if (FirmwareVersion.Major == 1)
                return GetSmartLinkInfoIntellect(productId);
            else
                return GetSmartLinkInfoFrameWork(productId);
        }

        public ushort AddSmartLinkTable(short productId, ushort tableId)
        {
            ThrowIfDisposed();
            
            // Both paths return the ID of the new table. On the sensor path this is the
            // device-assigned sensor ID.
            if (FirmwareVersion.Major == 1)
                return AddSmartLinkTableIntellect(productId, tableId);
            else
                return AddSmartLinkTableFrameWork(productId, tableId);
        }

        public void DeleteSmartLinkTable(short productId, ushort tableId)
        {
            ThrowIfDisposed();

            // Both paths take the table ID returned by AddSmartLinkTable or found in
            // GetSmartLinkInfo.
            if (FirmwareVersion.Major == 1)
                DeleteSmartLinkTableIntellect(productId, tableId);
            else
                DeleteSmartLinkTableFrameWork(productId, tableId);
        }

        public void SetSmartLinkTableSize(short productId, ushort tableId, ushort rowCount, ushort columnCount)
        {
            ThrowIfDisposed();

            // Callers pass rows before columns either way; each implementation writes them in the
            // order its protocol uses.
            if (FirmwareVersion.Major == 1)
                SetSmartLinkTableSizeIntellect(productId, tableId, rowCount, columnCount);
            else
                SetSmartLinkTableSizeFrameWork(productId, tableId, rowCount, columnCount);
        }

        public void SetSmartLinkTableCell(short productId, ushort tableId, ushort rowIndex, ushort columnIndex, 
            TelvarenIntellectSmartLinkCell cell)
        {
            ThrowIfDisposed();

            // Same dispatch as SetSmartLinkTableSize. Row and column indices are reordered inside
            // the sensor-path implementation.
            if (FirmwareVersion.Major == 1)
                SetSmartLinkTableCellIntellect(productId, tableId, rowIndex, columnIndex, cell);
            else
                SetSmartLinkTableCellFrameWork(productId, tableId, rowIndex, columnIndex, cell);
        }

        //*********
        // Testing
        //*********

        [CoverageExclude]
        public void TestEthernetPerformance(IPAddress ipAddress, uint maxSendSize, uint totalSendSize)
        {
            ThrowIfDisposed();

            // Exactly four address bytes are written, which is the whole of an IPv4 address.
            byte[] ipBuffer = ipAddress.GetAddressBytes();

            lock (SyncCommands)
            {
                // Uses group 'a' with 'e', 'e', then the address and the two 32-bit sizes.
                InitializeBothBuffers('a');

                Request.WriteUInt8('e');
                Request.WriteUInt8('e');

                Request.WriteUInt8(ipBuffer[0]);
                Request.WriteUInt8(ipBuffer[1]);
                Request.WriteUInt8(ipBuffer[2]);
                Request.WriteUInt8(ipBuffer[3]);
                
                Request.WriteUInt32(maxSendSize);
                Request.WriteUInt32(totalSendSize);

                Request.Send();

                // Two reply lines are received and not parsed.
                Response.ReceiveReplyLine();
                Response.ReceiveReplyLine();

                // Any exception from the last line or the end of the reply is caught and
                // discarded, so the method returns normally after the first two lines arrive.
                try
                {
                    Response.ReceiveReplyLine();
                    Response.ReceiveEndReply();
                } 
                catch
                {
                }
            }
        }
 
        public void KeepAlive()
        {
            ThrowIfDisposed();

            lock (SyncCommands)
            {
                // InitializeBothBuffers is not used here. Both buffers are cleared and the
                // dedicated keep-alive send and receive run under the same lock, so they never
                // interleave with a command.
                Request.ClearBuffer();
                Response.ClearBuffer();

                Request.SendKeepAlive();

                Response.ReceiveKeepAliveReply();
            }
        }
    }
}
