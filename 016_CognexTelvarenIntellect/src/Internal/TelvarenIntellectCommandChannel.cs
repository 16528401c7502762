/*
 * Drives a command-and-reply protocol with a camera device over a network connection. Each command
 * prepares the request and response buffers, writes a leading letter, a subcommand and binary
 * arguments, sends them, and parses the reply lines in a fixed field order. Each exchange holds
 * the SyncCommands lock from buffer setup to the last reply read, so requests and replies from
 * different threads cannot interleave. Connect caches the firmware version and the image sensor
 * description, and later commands use the major and minor version to choose reply layouts or to
 * skip commands. Smart-link operations go through public dispatchers: major version 1 uses
 * per-product table commands, and other versions use sensor commands that temporarily select the
 * target product and restore the previous selection afterwards.
 */
namespace Cognex.Telvaren.Intellect.Internal
{
    using System;
    using System.Drawing;
    using System.Net;
    using Cognex.Telvaren.Exceptions;
    using Cognex.Telvaren.Diagnostics;
    using System.Collections.Generic;


    // ###########################################################################
    #region Command Channel
    // ###########################################################################

    internal class TelvarenIntellectCommandChannel : TelvarenIntellectChannel
    {

        public const int TestComPort = 3833;

        /// <summary>
        /// Filled by Connect and consulted by most commands to pick a reply layout. It is a struct,
        /// so until Connect runs it holds default values: Major is 0, and version checks take their
        /// non-1 branches.
        /// </summary>
        private TelvarenIntellectFirmwareVersion _firmwareVersion;
        /// <summary>
        /// Filled by Connect. GetProductInfo uses its ImageSizeX and ImageSizeY to replace a right
        /// or bottom coordinate of 32767 with the last pixel index of the sensor.
        /// </summary>
        private TelvarenIntellectImageSensorInfo _imageSensorInfo;

        /// <summary>
        /// Returns the version cached when Connect ran, without querying the device again. It
        /// changes only when Connect is called again.
        /// </summary>
        public TelvarenIntellectFirmwareVersion FirmwareVersion
        {
            get { return _firmwareVersion; }
        }

        /// <summary>
        /// Delegates to the two-argument overload with the channel's default port, so both caches
        /// are filled the same way whichever overload is used.
        /// </summary>
        public override void Connect(IPAddress ipAddress)
        {
            this.Connect(ipAddress, TelvarenIntellectChannel.IntellectDefaultPort);
        }


        /// <summary>
        /// Opens the connection through the base class, then queries the firmware version and then
        /// the image sensor info. Both caches must be filled before any command that branches on
        /// FirmwareVersion or resolves image window edges. If either query throws, Connect throws
        /// after base.Connect has already returned.
        /// </summary>
        public override void Connect(IPAddress ipAddress, int port)
        {
            base.Connect(ipAddress, port);

            _firmwareVersion = this.GetFirmwareVersion();
            _imageSensorInfo = this.GetImageSensorInfo();
        }


        /// <summary>
        /// Sends an 'L' subcommand with the user name, the password and the reason, then returns
        /// the device's error code, access rights and full name. On firmware 2.0 through 2.4 no
        /// request is sent at all. Instead the result reports NoDatabase, with every access-right
        /// bit set and an empty name.
        /// </summary>
        public TelvarenIntellectLoginResult LogUserIn(
            string userName,
            string password,
            string reason
            )
        {
            this.ThrowIfDisposed();

            // Versions 2.4 and earlier don't know anything about users.
            if (this.FirmwareVersion.Major == 2 && this.FirmwareVersion.Minor < 5)
            {
                TelvarenIntellectLoginResult result;
                result.AccessRights = uint.MaxValue;
                result.FullUserName = "";
                result.ErrorCode = TelvarenIntellectLoginCode.NoDatabase;
                return result;
            }

            // The null check comes after the version check. On 2.0 to 2.4 a null userName
            // therefore returns the NoDatabase result instead of throwing; a null password or
            // reason is sent as an empty string.
            if (userName == null)
            {
                throw new ArgumentNullException("userName");
            }
            if (password == null)
            {
                password = "";
            }
            if (reason == null)
            {
                reason = "";
            }

            // Holding SyncCommands from buffer setup to the end reply stops another thread from
            // writing its request between this request and its reply. Otherwise a reply could be
            // parsed by the wrong command.
            lock (this.SyncCommands)
            {
                // Prepares both buffers for a new exchange. The character given here pairs with
                // the subcommand letter written next to pick the device command; for example, 'P'
                // with 'Q' lists products, while 'Y' with 'Q' reads system status.
                this.InitializeBothBuffers('A');

                this.Request.WriteUInt8('L');
                this.Request.WriteString(userName);
                this.Request.WriteUInt8('\t');
                // The password goes through WriteEncryptedString, while the user name and reason
                // are written as plain strings. Every field is followed by a tab, including the
                // last one.
                this.Request.WriteEncryptedString(password);
                this.Request.WriteUInt8('\t');
                this.Request.WriteString(reason);
                this.Request.WriteUInt8('\t');

                this.Request.Send();

                this.Response.ReceiveReplyLine();

                TelvarenIntellectLoginResult result;
                // The first reply line carries the error code, the access rights and the full name
                // in that order. The code is cast from the 32-bit value without a range check, so
                // values the enum does not name still come through as numbers.
                result.ErrorCode = (TelvarenIntellectLoginCode)this.Response.ReadUInt32();
                result.AccessRights = this.Response.ReadUInt32();
                result.FullUserName = this.Response.ReadString();

                this.Response.ReceiveEndReply();

                // Without a valid factory version, remove the legacy
                // LED_CONTROL user right.
                if (!this.FirmwareVersion.VersionValid)
                {
                    // Clearing bit 0x20 with AND NOT keeps every other right: rights of 0x3F
                    // become 0x1F, and rights without that bit are unchanged. The early return for
                    // 2.0 to 2.4 skips this step, so those results keep all bits set.
                    result.AccessRights &= ~0x00000020U;
                }

                return result;
            }
        }


        /// <summary>
        /// Counts the reply lines of the 'Q' user query without parsing any of them, so the result
        /// is the number of lines the device sends. An empty list yields 0, and firmware 2.0 to 2.4
        /// returns 0 without sending a request.
        /// </summary>
        public int GetUserCount()
        {
            this.ThrowIfDisposed();

            // Versions 2.4 and earlier don't know anything about users.
            if (this.FirmwareVersion.Major == 2 && this.FirmwareVersion.Minor < 5)
            {
                return 0;
            }

            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('A');

                this.Request.WriteUInt8('Q');

                this.Request.Send();

                int result = 0;
                while (this.Response.ReceiveNextReplyLine())
                {
                    ++result;
                }

                return result;
            }
        }


        /// <summary>
        /// Reads the selected, inspection and power-on product IDs from the first reply line, then
        /// one product from each following line. The using block disposes the object returned by
        /// Timing() when the method leaves, including by an exception, so the timed span covers the
        /// whole exchange and its parsing.
        /// </summary>
        public TelvarenIntellectProductsInfo GetProductsInfo()
        {
            using (((TelvarenPerformanceCounter) TelvarenIntellectPerformanceCounters.GetProductsInfo).Timing())
            {
                this.ThrowIfDisposed();

                lock (this.SyncCommands)
                {
                    // The product commands share the 'P' setup. 'Q' with no argument asks for the
                    // whole list, while GetProductInfo sends 'Q' followed by an ID to ask for one
                    // product.
                    this.InitializeBothBuffers('P');

                    // Request products info.
                    this.Request.WriteUInt8('Q');

                    this.Request.Send();

                    // <RGS> CURSELECT CURINSPECT CURPOWERON
                    this.Response.ReceiveReplyLine();

                    TelvarenIntellectProductsInfo result;
                    result.Products = new List<TelvarenIntellectProduct>();
                    result.SelectedProduct = this.Response.ReadInt16();
                    result.InspectionProduct = this.Response.ReadInt16();
                    result.PowerOnProduct = this.Response.ReadInt16();

                    // <RGS> PRODID NAME
                    while (this.Response.ReceiveNextReplyLine())
                    {
                        TelvarenIntellectProduct product;
                        product.ID = this.Response.ReadInt16();
                        product.Name = this.Response.ReadString();

                        result.Products.Add(product);
                    }

                    // If the selected product doesn't exist then mark it
                    // as non existing with a -1 to indicate to the caller
                    // and the terminal window that the camera is requesting
                    // the default product.
                    if (result.FindProduct(result.SelectedProduct) == null)
                    {
                        result.SelectedProduct = -1;
                    }

                    // The same check applies to the inspection and power-on IDs. With products 1
                    // and 2 listed and an inspection ID of 5, InspectionProduct becomes -1, while
                    // IDs that are found pass through unchanged.
                    if (result.FindProduct(result.InspectionProduct) == null)
                    {
                        result.InspectionProduct = -1;
                    }

                    if (result.FindProduct(result.PowerOnProduct) == null)
                    {
                        result.PowerOnProduct = -1;
                    }

                    return result;
                }
            }
        }


        /// <summary>
        /// Builds a product's acquisition settings from a reply whose line count and layout depend
        /// on productId and on the firmware major version. For productId -1 the ID/name line and
        /// the status line are not read, and fixed values fill those fields. Major version 1 then
        /// reads a long line of 32-bit fields. Other versions read a shorter line of mixed widths
        /// and set the fields it lacks to fixed values.
        /// </summary>
        public TelvarenIntellectProductInfo GetProductInfo(short productId)
        {
            this.ThrowIfDisposed();

            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('P');

                // Request product inspection parameters.
                this.Request.WriteUInt8('Q');
                this.Request.WriteInt16(productId);

                this.Request.Send();

                TelvarenIntellectProductInfo result;

                // <RGS> PRODID NAME
                if (productId != -1)
                {
                    this.Response.ReceiveReplyLine();
                    result.ID = this.Response.ReadInt16();
                    result.Name = this.Response.ReadString();
                }
                else
                {
                    result.ID = -1;
                    result.Name = TelvarenIntellectResources.Text(
                        TelvarenIntellectName.DefaultProduct
                        );
                }

                // <CP1.2> ACTIVE
                // <CP1.3> ACTIVE SAVEDFLASH MODIFIED DIGITALID
                if (productId != -1)
                {
                    this.Response.ReceiveReplyLine();
                    // The leading byte of the status line is read and discarded to reach the
                    // flags. Each flag maps any nonzero byte to true, so 2 and 255 read as true
                    // just like 1.
                    this.Response.ReadInt8();
                    result.Active          = (this.Response.ReadUInt8() == 0) ? false : true;
                    result.SavedToFlash    = (this.Response.ReadUInt8() == 0) ? false : true;
                    result.Modified        = (this.Response.ReadUInt8() == 0) ? false : true;
                    result.DigitalID       = this.Response.ReadInt16();
                }
                else
                {
                    result.Active          = false;
                    result.SavedToFlash    = false;
                    result.Modified        = true;
                    result.DigitalID       = -1;
                }

                if (this.FirmwareVersion.Major == 1)
                {
                    // On major version 1, a named product's reply carries one extra line before
                    // the acquisition line. The default product's reply lacks that line, so
                    // nothing is skipped for -1.
                    if (productId != -1)
                    {
                        // <CP1.1> (skip over line)
                        this.Response.ReceiveReplyLine();
                    }

                    // <CP1.1> CPTASK HWTRIG DELAY COUNT SICONT TRIGGERTIME NUMLINES <optional>AFTERCLOCKS EXPOS GAIN RATE  LINPPS ACQRAT - or:
                    // <CP1.1> CPTASK HWTRIG DELAY COUNT SICONT TRIGGERTIME NUMLINES EXPOS GAIN RATE LINPPS ACQRAT
                    this.Response.ReceiveReplyLine();
                    // This line holds fifteen unsigned 32-bit fields in this fixed order. They are
                    // followed by the window as four signed 32-bit corner coordinates, each corner
                    // inclusive.
                    result.ImageAcquisionType     = this.Response.ReadUInt32();
                    result.TriggerEventType       = this.Response.ReadUInt32();
                    result.DelayAfterTrigger      = this.Response.ReadUInt32();
                    result.CountAfterTrigger      = this.Response.ReadUInt32();
                    result.LineTriggerType        = this.Response.ReadUInt32();
                    result.LineTriggerTime        = this.Response.ReadUInt32();
                    result.LineTriggerCount       = this.Response.ReadUInt32();
                    result.ExposureTime           = this.Response.ReadUInt32();
                    result.Gain                   = this.Response.ReadUInt32();
                    result.DigitizingRate         = this.Response.ReadUInt32();
                    result.IlluminationEnabled    = this.Response.ReadUInt32();
                    result.ActiveStrobes          = this.Response.ReadUInt32();
                    result.CountinuousIlluminationLevel = this.Response.ReadUInt32();
                    result.AntiBloomingEnabled    = this.Response.ReadUInt32();
                    result.AntiBloomingLevel      = this.Response.ReadUInt32();
                    int left   = this.Response.ReadInt32();
                    int top    = this.Response.ReadInt32();
                    int right  = this.Response.ReadInt32();
                    // A right or bottom of 32767 is replaced by the last pixel index from the
                    // cached sensor size. For example, with ImageSizeX 640, a right of 32767
                    // becomes 639.
                    if (right == 32767)
                    {
                        right = _imageSensorInfo.ImageSizeX - 1;
                    }
                    int bottom = this.Response.ReadInt32();
                    if (bottom == 32767)
                    {
                        bottom = _imageSensorInfo.ImageSizeY - 1;
                    }
                    // Corners are inclusive, so width and height add one. Left 10 and right 109
                    // give width 100; a right of 32767 with left 0 on a 640-wide sensor gives
                    // width 640.
                    result.ImageWindow = new Rectangle(left, top, right - left + 1, bottom - top + 1);

                    // piecewise parsing for backwards compatibility.
                    if (this.Response.BytesLeftInLine >= 4)
                    {
                        result.LinesBeforeTrigger = this.Response.ReadUInt32();
                    }
                    else
                    {
                        result.LinesBeforeTrigger = 0;
                    }
                }
                else
                {
                    // <CP1.2> EXPOS CONT DELAYTRG ANTIBLM GAIN TLEFT TTOP TRIGGERTIME TBOTTOM STROBE AARATE LINPPS ACQRAT
                    this.Response.ReceiveReplyLine();
                    // Signed reads are cast to uint, so a reply value of -1 is stored as
                    // 4294967295 rather than rejected.
                    result.ExposureTime           = (uint) this.Response.ReadInt32();
                    result.AntiBloomingEnabled    = this.Response.ReadUInt8();
                    result.IlluminationEnabled    = this.Response.ReadUInt8();
                    result.DelayAfterTrigger      = (uint) this.Response.ReadInt32();
                    result.AntiBloomingLevel      = (uint) this.Response.ReadInt16();
                    result.Gain                   = (uint) this.Response.ReadInt16();
                    // Corners are 16-bit in this layout and get the same 32767 substitution, cast
                    // back to short. The width and height subtraction is done in int, because C#
                    // promotes short operands.
                    short left                    =        this.Response.ReadInt16();
                    short top                     =        this.Response.ReadInt16();
                    short right                   =        this.Response.ReadInt16();
                    if (right == 32767)
                    {
                        right = (short) (_imageSensorInfo.ImageSizeX - 1);
                    }
                    short bottom                  =        this.Response.ReadInt16();
                    if (bottom == 32767)
                    {
                        bottom = (short) (_imageSensorInfo.ImageSizeY - 1);
                    }
                    result.ImageWindow = new Rectangle(left, top, right - left + 1, bottom - top + 1);
                    // A byte between the window and the strobe field is read and discarded to keep
                    // the following fields aligned.
                    this.Response.ReadInt8();
                    result.ActiveStrobes          = this.Response.ReadUInt16();
                    result.DigitizingRate         = this.Response.ReadUInt16();
                    // The shorter line carries none of these fields, so fixed values fill them. C#
                    // also requires every field of this local struct to be assigned before it is
                    // returned.
                    result.ImageAcquisionType     = 0;
                    result.TriggerEventType       = 0;
                    result.CountAfterTrigger      = 0;
                    result.LineTriggerType        = 0;
                    result.LineTriggerTime        = 100;
                    result.LineTriggerCount       = 0;
                    result.CountinuousIlluminationLevel = 1000;
                    result.LinesBeforeTrigger     = 0;
                }

                this.Response.ReceiveEndReply();

                return result;
            }
        }


        /// <summary>
        /// SetPowerOnProduct, SetInspectionProduct and SetSelectedProduct differ only in the
        /// subcommand letter written after the 'P' setup: 'p', 'I' and 'S'. Each sends the 16-bit
        /// product ID and reads only the end reply; nothing is parsed from it.
        /// </summary>
        public void SetPowerOnProduct(short productId)
        {
            this.ThrowIfDisposed();

            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('P');

                this.Request.WriteUInt8('p');
                this.Request.WriteInt16(productId);

                this.Request.Send();

                // OK
                this.Response.ReceiveEndReply();
            }
        }


        public void SetInspectionProduct(short productId)
        {
            this.ThrowIfDisposed();

            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('P');

                this.Request.WriteUInt8('I');
                this.Request.WriteInt16(productId);

                this.Request.Send();

                // OK
                this.Response.ReceiveEndReply();
            }
        }


        /// <summary>
        /// The sensor-based commands call this to switch the device's selected product before their
        /// own request, and again afterwards to put the earlier selection back.
        /// </summary>
        public void SetSelectedProduct(short productId)
        {
            this.ThrowIfDisposed();

            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('P');

                this.Request.WriteUInt8('S');
                this.Request.WriteInt16(productId);

                this.Request.Send();

                // OK
                this.Response.ReceiveEndReply();
            }
        }


        /// <summary>
        /// Sends 'A', followed by the name only when it is not null, then reads the new product's
        /// ID and name from the reply. Major version 1 sends the name in quoted form and other
        /// versions as a plain string, so the reader is chosen by version.
        /// </summary>
        public TelvarenIntellectProduct AddProduct(string productName)
        {
            this.ThrowIfDisposed();

            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('P');

                // Request to add a new product.
                this.Request.WriteUInt8('A');
                this.Request.WriteStringIfNotNull(productName);

                this.Request.Send();

                // <RGS> PRODID NAME
                this.Response.ReceiveReplyLine();
                TelvarenIntellectProduct result;
                result.ID = this.Response.ReadInt16();
                if (this.FirmwareVersion.Major == 1)
                {
                    result.Name = this.Response.ReadQuotedString();
                }
                else
                {
                    result.Name = this.Response.ReadString();
                }

                // OK
                this.Response.ReceiveEndReply();

                return result;
            }
        }


        /// <summary>
        /// Deletes a product by its 16-bit ID with subcommand 'D'. Only the end reply is read.
        /// </summary>
        public void RemoveProduct(short productId)
        {
            this.ThrowIfDisposed();

            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('P');

                // Request to remove product
                this.Request.WriteUInt8('D');
                this.Request.WriteInt16(productId);

                this.Request.Send();

                // OK
                this.Response.ReceiveEndReply();
            }
        }


        /// <summary>
        /// Flash commands use a two-letter subcommand followed by the product ID: 'F' then 'S'
        /// saves, while DeleteProductFromFlash sends 'F' then 'D'.
        /// </summary>
        public void SaveProductToFlash(short productId)
        {
            this.ThrowIfDisposed();

            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('P');

                // Save the product to flash.
                this.Request.WriteUInt8('F');
                this.Request.WriteUInt8('S');
                this.Request.WriteInt16(productId);

                this.Request.Send();

                // OK
                this.Response.ReceiveEndReply();
            }
        }


        public void DeleteProductFromFlash(short productId)
        {
            this.ThrowIfDisposed();

            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('P');

                // Delete the product from flash.
                this.Request.WriteUInt8('F');
                this.Request.WriteUInt8('D');
                this.Request.WriteInt16(productId);

                this.Request.Send();

                // OK
                this.Response.ReceiveEndReply();
            }
        }


        /// <summary>
        /// Converts the Rectangle back into the inclusive corner form that GetProductInfo reads. X
        /// 10 with width 100 has Right 110 and is sent as right 109. Each coordinate is cast to
        /// short, so callers must pass values in the short range.
        /// </summary>
        public void SetImageWindow(short productId, Rectangle imageWindow)
        {
            this.ThrowIfDisposed();

            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('P');

                this.Request.WriteUInt8('P');
                this.Request.WriteInt16(productId);
                this.Request.WriteUInt8('W');
                this.Request.WriteInt16((short) imageWindow.X);
                this.Request.WriteInt16((short) imageWindow.Y);
                this.Request.WriteInt16((short) (imageWindow.Right - 1));
                this.Request.WriteInt16((short) (imageWindow.Bottom - 1));

                this.Request.Send();

                // OK
                this.Response.ReceiveEndReply();
            }
        }


        /// <summary>
        /// Reads every smart-link table of a product in one 'Z' query with table ID 0. It walks a
        /// tagged reply: the table count, then for each table its ID, quoted name, actual table ID,
        /// size, and one tagged cell per row and column. Product -1 sends no request and returns an
        /// info object with only ProductId set.
        /// </summary>
        private TelvarenIntellectSmartLinkInfo GetSmartLinkInfoIntellect(short productId)
        {
            TelvarenIntellectSmartLinkInfo info = new TelvarenIntellectSmartLinkInfo();
            info.ProductId = productId;

            // The default product has no smart links to read.
            if (productId == -1)
            {
                return info;
            }

            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('P');

                // Request entire table contents.
                this.Request.WriteUInt8('Z');
                this.Request.WriteInt16(productId);
                this.Request.WriteUInt16(0);
                this.Request.WriteUInt8('Q');

                this.Request.Send();

                // Tables
                this.Response.ReceiveReply();
                // The reads follow a fixed tag order, and each ReadDataTag call names the tag
                // expected at that point: first the table count, then for each table its ID, name,
                // actual ID, size and cells.
                this.Response.ReadDataTag(TelvarenIntellectDataTag.SmartLinkNumTables);
                ushort tableCount = this.Response.ReadUInt16();
                // The array is sized from the count in the reply. A count of 0 yields an empty
                // Tables array, and the loop body never runs.
                info.Tables = new TelvarenIntellectSmartLinkTable[tableCount];
                for (int i = 0; i < tableCount; i++)
                {
                    // Id
                    this.Response.ReadDataTag(TelvarenIntellectDataTag.SmartLinkId);
                    ushort tableId = this.Response.ReadUInt16();

                    // Name
                    this.Response.ReadDataTag(TelvarenIntellectDataTag.SmartLinkTableName);
                    // Table names are quoted on this path. In contrast, GetSmartLinkSensor reads
                    // names and expressions as plain strings.
                    string tableName = this.Response.ReadQuotedString();

                    // Actual table id
                    this.Response.ReadDataTag(TelvarenIntellectDataTag.SmartLinkTableId);
                    ushort actualTableId = this.Response.ReadUInt16();

                    // Table size
                    this.Response.ReadDataTag(TelvarenIntellectDataTag.SmartLinkTableSize);
                    ushort rows = this.Response.ReadUInt16();
                    ushort columns = this.Response.ReadUInt16();

                    // Fine tables are not supported by the device.
                    if (columns > 50 || rows > 50)
                    {
                        string text = TelvarenIntellectResources.Text(
                            TelvarenIntellectException.Comm_SmartLink
                            );
                        string message = string.Format(
                            text,
                            rows,
                            columns
                            );
                        throw new TelvarenCommunicationException(message);
                    }

                    // Actual data
                    TelvarenIntellectSmartLinkTable table = new TelvarenIntellectSmartLinkTable(
                        tableId, actualTableId, tableName, rows, columns
                        );
                    // Cells arrive row by row, with the column varying fastest. Each cell repeats
                    // its row and column index, read through the overloads that take the current
                    // loop indices.
                    for (ushort row = 0; row < rows; row++)
                    {
                        for (ushort column = 0; column < columns; column++)
                        {
                            // Table data header
                            this.Response.ReadDataTag(TelvarenIntellectDataTag.SmartLinkTableData);

                            // Row, column index
                            this.Response.ReadUInt16(row);
                            this.Response.ReadUInt16(column);

                            // Cell
                            TelvarenIntellectSmartLinkCell cell =
                                new TelvarenIntellectSmartLinkCell();
                            // The fail character is a single byte cast to char. Any nonzero
                            // placeholder byte means true.
                            cell.FailChar =
                                (char) this.Response.ReadUInt8();
                            cell.PlaceHolderZero =
                                (this.Response.ReadUInt8() == 0) ? false : true;

                            // Expression
                            cell.Expression =
                                this.Response.ReadQuotedString();

                            // Set cell value.
                            table.SetCell(row, column, cell);
                        }
                    }

                    // Each table is stored at its position in the reply, so Tables keeps the
                    // device's order.
                    info.Tables[i] = table;
                }
            }

            return info;
        }


        /// <summary>
        /// Sends 'Z', the product, the requested table ID and action 'A'. It returns the table ID
        /// taken from the tagged reply rather than the ID that was passed in.
        /// </summary>
        private ushort AddSmartLinkTableIntellect(short productId, ushort tableId)
        {
            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('P');

                // Add a new table.
                this.Request.WriteUInt8('Z');
                this.Request.WriteInt16(productId);
                this.Request.WriteUInt16(tableId);
                this.Request.WriteUInt8('A');

                this.Request.Send();

                // Id
                this.Response.ReceiveReplyLine();
                this.Response.ReadDataTag(TelvarenIntellectDataTag.SmartLinkId);
                ushort newTableId = this.Response.ReadUInt16();

                // OK
                this.Response.ReceiveEndReply();

                return newTableId;
            }
        }


        /// <summary>
        /// Removes a table with action 'R', behind the same 'Z' product-and-table header used by
        /// the other table commands.
        /// </summary>
        private void DeleteSmartLinkTableIntellect(short productId, ushort tableId)
        {
            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('P');

                // Delete a table.
                this.Request.WriteUInt8('Z');
                this.Request.WriteInt16(productId);
                this.Request.WriteUInt16(tableId);
                this.Request.WriteUInt8('R');

                this.Request.Send();

                // OK
                this.Response.ReceiveEndReply();
            }
        }


        /// <summary>
        /// Resizes a table with uppercase action 'S', sending the row count before the column
        /// count. The framework variant sends the same pair in the opposite order.
        /// </summary>
        private void SetSmartLinkTableSizeIntellect(
            short productId,
            ushort tableId,
            ushort rowCount,
            ushort columnCount
            )
        {
            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('P');

                this.Request.WriteUInt8('Z');
                this.Request.WriteInt16(productId);
                this.Request.WriteUInt16(tableId);
                this.Request.WriteUInt8('S');
                this.Request.WriteUInt16(rowCount);
                this.Request.WriteUInt16(columnCount);

                this.Request.Send();

                // OK
                this.Response.ReceiveEndReply();
            }
        }


        /// <summary>
        /// Sets one cell with lowercase action 's', so letter case separates it from resizing. It
        /// sends the row index, then the column index, the fail character, the placeholder flag and
        /// the expression as a quoted string; the framework variant sends the column first and
        /// prefixes the expression with its length.
        /// </summary>
        private void SetSmartLinkTableCellIntellect(
            short productId,
            ushort tableId,
            ushort rowIndex,
            ushort columnIndex,
            TelvarenIntellectSmartLinkCell cell
            )
        {
            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('P');

                // Set cell contents.
                this.Request.WriteUInt8('Z');
                this.Request.WriteInt16(productId);
                this.Request.WriteUInt16(tableId);
                this.Request.WriteUInt8('s');
                this.Request.WriteUInt16(rowIndex);
                this.Request.WriteUInt16(columnIndex);
                this.Request.WriteUInt8(cell.FailChar);
                this.Request.WriteUInt8(cell.PlaceHolderZero);
                this.Request.WriteQuotedString(cell.Expression);

                this.Request.Send();

                // OK
                this.Response.ReceiveEndReply();
            }
        }


        /// <summary>
        /// Parses the version line of the 'Y' 'V' query. The first seven fields are read
        /// unconditionally. A factory version and a validity flag are read only when at least eight
        /// bytes remain, and they are kept only when the flag is 0 or 1. Otherwise FactoryVersion
        /// stays 0 and VersionValid stays true.
        /// </summary>
        private TelvarenIntellectFirmwareVersion GetFirmwareVersion()
        {
            this.ThrowIfDisposed();

            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('Y');

                // Request system
                this.Request.WriteUInt8('V');

                this.Request.Send();

                TelvarenIntellectFirmwareVersion result;

                // <CP1.2> TYPE MAJOR MINOR REFRESH BUILD DATE COLOR
                // <CP1.3> TYPE MAJOR MINOR REFRESH BUILD DATE COLOR VERSION VALID
                this.Response.ReceiveReplyLine();
                result.BuildType      = (TelvarenIntellectBuildType) this.Response.ReadUInt8();
                result.Major          =        this.Response.ReadUInt8();
                result.Minor          =        this.Response.ReadUInt8();
                result.Refresh        =        this.Response.ReadUInt8();
                result.Build          =        this.Response.ReadUInt16();
                // Date is kept as the raw 32-bit value, with no conversion here.
                result.Date           =        this.Response.ReadUInt32();
                result.Color          =       (this.Response.ReadUInt8() == 0) ? false : true;
                result.FactoryVersion = 0;
                result.VersionValid   = true;
                if (this.Response.BytesLeftInLine >= 8)
                {
                    uint version      =        this.Response.ReadUInt32();
                    uint valid        =        this.Response.ReadUInt32();
                    // Trailing values 12 and 0 give FactoryVersion 12 with VersionValid false,
                    // which makes LogUserIn strip the 0x20 right. Trailing values 12 and 7 are
                    // ignored entirely.
                    if (valid == 0 || valid == 1)
                    {
                        result.FactoryVersion = version;
                        result.VersionValid   = (valid == 0) ? false : true;
                    }
                }

                this.Response.ReceiveEndReply();

                return result;
            }
        }


        /// <summary>
        /// Sends a bare 'I' in the system group and reads only the end reply. No inspection result
        /// is returned by this call.
        /// </summary>
        public void TriggerInspection()
        {
            this.ThrowIfDisposed();

            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('Y');

                // Trigger inspection.
                this.Request.WriteUInt8('I');

                this.Request.Send();

                // OK
                this.Response.ReceiveEndReply();
            }
        }


        /// <summary>
        /// Reads the first seven fields of the status line in a fixed order, ending with Clock. Any
        /// fields that follow them on the line are not parsed before ReceiveEndReply. The using
        /// block times the whole call, as in GetProductsInfo.
        /// </summary>
        public TelvarenIntellectSystemStatus GetSystemStatus()
        {
            using (((TelvarenPerformanceCounter) TelvarenIntellectPerformanceCounters.GetSystemStatus).Timing())
            {
                this.ThrowIfDisposed();

                lock (this.SyncCommands)
                {
                    this.InitializeBothBuffers('Y');

                    // Request system status.
                    this.Request.WriteUInt8('Q');

                    this.Request.Send();

                    // <CP1.2> INSPECT INTTRIGGER DIGITALSEL TRGPERIOD CPULOAD FLASHAVAIL CLOCK
                    // <CP1.3> INSPECT INTTRIGGER DIGITALSEL TRGPERIOD CPULOAD FLASHAVAIL CLOCK TRGCOUNT INSPCOUNT ONLINECOUNT
                    // <CP3.5> INSPECT INTTRIGGER DIGITALSEL TRGPERIOD CPULOAD FLASHAVAIL TRGCOUNT INSPCOUNT ONLINECOUNT
                    // <CP3.8> INSPECT INTTRIGGER DIGITALSEL TRGPERIOD CPULOAD FLASHAVAIL TRGCOUNT INSPCOUNT ONLINECOUNT CODEVENDOR CODEDATE CODECODE CODEERROR CODESTARTUP
                    // This does not include the terminated byte, as we don't know
                    // the length of the string before hand.
                    this.Response.ReceiveReplyLine();

                    TelvarenIntellectSystemStatus result;

                    result.Inspecting      = this.Response.ReadPlusMinus();
                    result.InternalTrigger = this.Response.ReadPlusMinus();
                    result.DigitalSelection= this.Response.ReadPlusMinus();
                    result.TriggerPeriod   = this.Response.ReadInt32();
                    result.CpuLoad         = this.Response.ReadUInt8();
                    result.FlashAvailable  = this.Response.ReadInt32();
                    result.Clock           = this.Response.ReadUInt32();

                    this.Response.ReceiveEndReply();

                    return result;
                }
            }
        }


        /// <summary>
        /// Unlike the other system commands, this one writes no subcommand letter. The plus or
        /// minus marker written right after the buffer setup is the whole request.
        /// </summary>
        public void EnableInspections(bool enable)
        {
            this.ThrowIfDisposed();

            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('Y');

                // Enable or disable inspections.
                this.Request.WritePlusMinus(enable);

                this.Request.Send();

                // OK
                this.Response.ReceiveEndReply();
            }
        }


        /// <summary>
        /// Returns the single string on the first reply line, then reads the end reply.
        /// </summary>
        public string GetSystemName()
        {
            this.ThrowIfDisposed();

            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('Y');

                // System name.
                this.Request.WriteUInt8('N');

                this.Request.Send();

                this.Response.ReceiveReplyLine();
                string result = this.Response.ReadString();

                // OK
                this.Response.ReceiveEndReply();

                return result;
            }
        }


        /// <summary>
        /// Only major version 1 with minor 3 or later is queried. For example, 1.2, 2.5 and 3.x all
        /// return the fixed text Unknown without a request, while 1.3 sends 'v'.
        /// </summary>
        public string GetSystemSerialNumber()
        {
            this.ThrowIfDisposed();

            if (this.FirmwareVersion.Major != 1 ||
                this.FirmwareVersion.Minor < 3)
            {
                return "Unknown";
            }

            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('Y');

                // System serial number.
                this.Request.WriteUInt8('v');

                this.Request.Send();

                this.Response.ReceiveReplyLine();
                string result = this.Response.ReadString();

                // OK
                this.Response.ReceiveEndReply();

                return result;
            }
        }


        /// <summary>
        /// Reads six fields of fixed width. It then chooses the width of the system type and imager
        /// type from the number of bytes left on the line.
        /// </summary>
        public TelvarenIntellectSystemTypeInfo GetSystemTypeInfo()
        {
            this.ThrowIfDisposed();

            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('Y');

                // System info.
                this.Request.WriteUInt8('q');

                this.Request.Send();

                // CPUTYPE CPUClockRate FPU RAM FLASH DiagnosticsVersion SystemType ImagingType
                this.Response.ReceiveReplyLine();

                TelvarenIntellectSystemTypeInfo result;

                result.CPUType      = (TelvarenIntellectCpuType) this.Response.ReadUInt8();
                result.CPUClock     = this.Response.ReadUInt16();
                result.FPUPresent   = (this.Response.ReadUInt8() == 0) ? false : true;
                result.InstalledRAM = this.Response.ReadUInt32();
                result.InstalledFlash = this.Response.ReadUInt32();
                result.DiagnosticsVersion = this.Response.ReadInt32();
                // Four bytes left means two 16-bit values; three means a 16-bit system type and an
                // 8-bit imager type; two means two single bytes. Zero means both are Unknown. One
                // byte, or more than four, throws a TelvarenCommunicationException built with no
                // message.
                switch (this.Response.BytesLeftInLine)
                {
                    case 4:
                        result.SystemType  = (TelvarenIntellectSystemType)  this.Response.ReadUInt16();
                        result.ImagingType = (TelvarenIntellectImagerType)  this.Response.ReadUInt16();
                        break;
                    case 3:
                        result.SystemType  = (TelvarenIntellectSystemType)  this.Response.ReadUInt16();
                        result.ImagingType = (TelvarenIntellectImagerType)  this.Response.ReadUInt8();
                        break;
                    case 2:
                        result.SystemType  = (TelvarenIntellectSystemType)  this.Response.ReadUInt8();
                        result.ImagingType = (TelvarenIntellectImagerType)  this.Response.ReadUInt8();
                        break;
                    case 0:
                        result.SystemType  = TelvarenIntellectSystemType.Unknown;
                        result.ImagingType = TelvarenIntellectImagerType.Unknown;
                        break;
                    default:
                        throw new TelvarenCommunicationException();
                }

                this.Response.ReceiveEndReply();

                return result;
            }
        }


        /// <summary>
        /// Sends 'p' followed by the plus or minus marker. In contrast, EnableInspections sends the
        /// marker with no letter before it.
        /// </summary>
        public void SetInternalTrigger(bool internalTrigger)
        {
            this.ThrowIfDisposed();

            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('Y');

                // Set internal trigger.
                this.Request.WriteUInt8('p');
                this.Request.WritePlusMinus(internalTrigger);

                this.Request.Send();

                // OK
                this.Response.ReceiveEndReply();
            }
        }


        /// <summary>
        /// Sends 'P' and the period as a signed 32-bit value. No range check is done here, so the
        /// value goes out exactly as given.
        /// </summary>
        public void SetTriggerPeriod(int triggerPeriod)
        {
            this.ThrowIfDisposed();

            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('Y');

                // Set trigger period.
                this.Request.WriteUInt8('P');
                this.Request.WriteInt32(triggerPeriod);

                this.Request.Send();

                // OK
                this.Response.ReceiveEndReply();
            }
        }


        /// <summary>
        /// Sends 'C' in the 'I' group. The first reply line gives the current sensor ID, and the
        /// device then lists sensors one per line. Connect calls this once to fill the cache used
        /// by GetProductInfo.
        /// </summary>
        public TelvarenIntellectImageSensorInfo GetImageSensorInfo()
        {
            this.ThrowIfDisposed();

            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('I');

                // Request current sensor type.
                this.Request.WriteUInt8('C');

                this.Request.Send();

                this.Response.ReceiveReplyLine();
                // The current sensor ID is kept so the matching entry can be chosen from the list.
                // The next three bytes are read only to advance past them.
                short sensorId        =        this.Response.ReadInt16();
                this.Response.ReadUInt8();
                this.Response.ReadUInt8();
                this.Response.ReadUInt8();

                TelvarenIntellectImageSensorInfo result = new TelvarenIntellectImageSensorInfo();

                // <RGS> SENSORID WIDTH HEIGHT PIXELSIZEX PIXELSIZEY NAME
                while (this.Response.ReceiveNextReplyLine())
                {
                    result.ID           = this.Response.ReadInt16();
                    result.ImageSizeX   = this.Response.ReadInt16();
                    result.ImageSizeY   = this.Response.ReadInt16();
                    result.PixelSizeX   = this.Response.ReadInt16();
                    result.PixelSizeY   = this.Response.ReadInt16();
                    result.Name         = this.Response.ReadString();

                    if (result.ID == sensorId)
                    {
                        break;
                    }
                }

                this.Response.ReceiveEndReply();

                return result;
            }
        }


        /// <summary>
        /// Sends the 'I' setup with no subcommand byte, then reads one string from the first reply
        /// line as the name.
        /// </summary>
        public string GetFirmwareName()
        {
            this.ThrowIfDisposed();

            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('I');

                // Request firmware name.
                this.Request.Send();

                this.Response.ReceiveReplyLine();
                string result = this.Response.ReadString();

                // OK
                this.Response.ReceiveEndReply();

                return result;
            }
        }


        /// <summary>
        /// The strategy enum is cast to one byte, so only its low eight bits are sent.
        /// </summary>
        public void SetImageQueueStrategy(TelvarenIntellectImageQueueStrategy strategy)
        {
            this.ThrowIfDisposed();

            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('I');

                this.Request.WriteUInt8('D');
                this.Request.WriteUInt8((byte) strategy);

                this.Request.Send();

                // OK
                this.Response.ReceiveEndReply();
            }
        }


        /// <summary>
        /// Sends 'L' to lock or 'U' to unlock, chosen by the flag. Only the end reply is read.
        /// </summary>
        public void LockImageQueue(bool lockQueue)
        {
            this.ThrowIfDisposed();

            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('I');

                this.Request.WriteUInt8(
                    lockQueue
                    ? (byte) 'L'
                    : (byte) 'U'
                    );

                this.Request.Send();

                // OK
                this.Response.ReceiveEndReply();
            }
        }


        /// <summary>
        /// The first reply line carries only the queue strategy byte. Each following line is one
        /// queued image: a 32-bit ID, an 8-bit product result and a 16-bit product ID.
        /// </summary>
        public TelvarenIntellectImageQueueInfo GetImageQueueInfo()
        {
            this.ThrowIfDisposed();

            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('I');

                // Request queue status.
                this.Request.WriteUInt8('Q');

                this.Request.Send();

                // <ST>
                this.Response.ReceiveReplyLine();

                TelvarenIntellectImageQueueInfo result;

                // The byte is cast to the same enum that SetImageQueueStrategy sends as a byte.
                result.Strategy = (TelvarenIntellectImageQueueStrategy) this.Response.ReadUInt8();

                // The number of entries isn't known in advance, so a local
                // list holds the queued images while they are being parsed.
                List<TelvarenIntellectQueuedImage> images = new List<TelvarenIntellectQueuedImage>();

                // <ENTRY> ID PRODRESULT PRODID
                while (this.Response.ReceiveNextReplyLine())
                {
                    TelvarenIntellectQueuedImage image;
                    image.ID            = this.Response.ReadInt32();
                    image.ProductResult = this.Response.ReadInt8();
                    image.ProductId     = this.Response.ReadInt16();

                    // Insert at the front of the list, so that the images
                    // are returned with most recent first.
                    images.Insert(0, image);
                }

                result.Images = images.ToArray();

                return result;
            }
        }


        /// <summary>
        /// Both layouts read three lines. Version 1 starts with product ID, lock count and result;
        /// other versions start with the result, skip four 32-bit values, then read product ID and
        /// lock count. Strobes are 32-bit on version 1 and 16-bit otherwise, and the name is quoted
        /// on version 1 and plain otherwise.
        /// </summary>
        public TelvarenIntellectQueuedImageInfo GetQueuedImageInfo(int imageId)
        {
            this.ThrowIfDisposed();

            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('I');

                this.Request.WriteUInt8('Q');
                this.Request.WriteInt32(imageId);

                this.Request.Send();

                TelvarenIntellectQueuedImageInfo result;

                // <CP1.1>
                // <CP1.2> ACTIVE SAVEDTOFLASH MODIFIED DIGITALID PRODID RESULT TIMESTAMP
                if (this.FirmwareVersion.Major == 1)
                {
                    // <CP1.1> PRODID LOCKCOUNT PRODRESULT
                    this.Response.ReceiveReplyLine();
                    result.ProductId          = this.Response.ReadInt16();
                    result.LockCount          = this.Response.ReadInt16();
                    result.ProductResult      = this.Response.ReadInt8();

                    // <CP1.1> EXPOSURE DELAY ANTIBLM ILLUM TOP LEFT BOTTOM RIGHT SENSORID STROBE AARATE GAIN LINEPPS ACQRATE
                    // <CP1.1> EXPOSURE DELAY AABLM   SILL TOP LEFT BOTTOM RIGHT OBID    STROBE AARATE GAIN          ACQRATE
                    this.Response.ReceiveReplyLine();
                    result.ExposureTime       = this.Response.ReadUInt32();
                    result.Antiblooming       = (this.Response.ReadUInt8() == 0) ? false : true;
                    result.Illumination       = (this.Response.ReadUInt8() == 0) ? false : true;
                    short left                =        this.Response.ReadInt16();
                    short top                 =        this.Response.ReadInt16();
                    short right               =        this.Response.ReadInt16();
                    short bottom              =        this.Response.ReadInt16();
                    // Window corners are inclusive, so left 0 and right 639 give width 640. Unlike
                    // GetProductInfo, this path does no 32767 substitution.
                    result.Window             = new Rectangle(
                                                    left,
                                                    top,
                                                    right - left + 1,
                                                    bottom - top + 1
                                                    );
                    result.DelayAfterSync     = this.Response.ReadUInt32();
                    result.AntibloomingLevel  = this.Response.ReadInt16();
                    result.GainLevel          = this.Response.ReadInt16();
                    result.ActiveStrobes      = this.Response.ReadUInt32();

                    // <CP1.1> TOOLPTR TOOLNAME EXPORTID UNIQUEID
                    this.Response.ReceiveReplyLine();
                    result.Name               = this.Response.ReadQuotedString();
                }
                else
                {
                    // <CP1.2> RESULT SEQNUM DAYS SEC NANOSEC PRODID LOCKCOUNT
                    this.Response.ReceiveReplyLine();
                    result.ProductResult      = this.Response.ReadInt8();
                    // These four values are read only to advance to the product ID. None of them
                    // is kept in the result.
                    this.Response.ReadUInt32();
                    this.Response.ReadUInt32();
                    this.Response.ReadUInt32();
                    this.Response.ReadUInt32();
                    result.ProductId          = this.Response.ReadInt16();
                    result.LockCount          = this.Response.ReadInt16();

                    // <CP1.2> EXPOSURE DELAY ANTIBLM ILLUM TOP LEFT BOTTOM RIGHT SENSORID STROBE AARATE GAIN LINEPPS ACQRATE
                    this.Response.ReceiveReplyLine();
                    result.ExposureTime       = this.Response.ReadUInt32();
                    result.Antiblooming       = (this.Response.ReadUInt8() == 0) ? false : true;
                    result.Illumination       = (this.Response.ReadUInt8() == 0) ? false : true;
                    short left                =        this.Response.ReadInt16();
                    short top                 =        this.Response.ReadInt16();
                    short right               =        this.Response.ReadInt16();
                    short bottom              =        this.Response.ReadInt16();
                    result.Window             = new Rectangle(
                                                    left,
                                                    top,
                                                    right - left + 1,
                                                    bottom - top + 1
                                                    );
                    result.DelayAfterSync     = this.Response.ReadUInt32();
                    result.AntibloomingLevel  = this.Response.ReadInt16();
                    result.GainLevel          = this.Response.ReadInt16();
                    result.ActiveStrobes      = this.Response.ReadUInt16();

                    // <CP1.2> TOOLPTR TOOLNAME VERSION DIGISTAT
                    this.Response.ReceiveReplyLine();
                    result.Name               = this.Response.ReadString();
                }

                this.Response.ReceiveEndReply();

                return result;
            }
        }


        /// <summary>
        /// Sends 'R' with the 32-bit image ID and reads only the end reply.
        /// </summary>
        public void ReleaseImageFromQueue(int imageId)
        {
            this.ThrowIfDisposed();

            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('I');

                this.Request.WriteUInt8('R');
                this.Request.WriteInt32(imageId);

                this.Request.Send();

                // OK
                this.Response.ReceiveEndReply();
            }
        }


        /// <summary>
        /// Skips a leading 32-bit field, reads six raw bytes, and formats each as two uppercase hex
        /// digits joined by hyphens; for example, byte 10 becomes 0A and byte 255 becomes FF. The
        /// remaining reply lines are consumed by an empty loop until ReceiveNextReplyLine reports
        /// no more.
        /// </summary>
        public string GetMacAddress()
        {
            this.ThrowIfDisposed();

            string result;

            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('K');

                this.Request.WriteUInt8('Q');

                this.Request.Send();

                this.Response.ReceiveReplyLine();
                this.Response.ReadInt32();
                byte[] mac = new byte[6];
                this.Response.ReadBytes(mac, 0, 6);
                result = string.Format("{0}-{1}-{2}-{3}-{4}-{5}",
                                       mac[0].ToString("X2"),
                                       mac[1].ToString("X2"),
                                       mac[2].ToString("X2"),
                                       mac[3].ToString("X2"),
                                       mac[4].ToString("X2"),
                                       mac[5].ToString("X2"));

                while (this.Response.ReceiveNextReplyLine())
                {
                    // Nothing.
                }

                return result;
            }
        }


        /// <summary>
        /// Works on the device's selected product, so it selects productId first when it differs
        /// and restores the earlier selection after the list is read. GetProductsInfo and
        /// SetSelectedProduct take the same lock again; C# lock is reentrant on one thread, so they
        /// do not block. Holding the lock across the whole sequence keeps other commands from
        /// running between the switch and the restore.
        /// </summary>
        public TelvarenIntellectSensor[] GetAllSensors(short productId)
        {
            this.ThrowIfDisposed();

            lock (this.SyncCommands)
            {
                // The current selection is read first so it can be put back later. When productId
                // is already selected, no select or restore command is sent.
                TelvarenIntellectProductsInfo productsInfo = this.GetProductsInfo();
                if (productsInfo.SelectedProduct != productId)
                {
                    this.SetSelectedProduct(productId);
                }

                this.InitializeBothBuffers('S');

                // Request sensor list information.
                this.Request.WriteUInt8('Q');

                this.Request.Send();

                List<TelvarenIntellectSensor> list = new List<TelvarenIntellectSensor>();
                while (this.Response.ReceiveNextReplyLine())
                {
                    TelvarenIntellectSensor sensor;
                    sensor.ID   = this.Response.ReadInt16();
                    sensor.Type = this.Response.ReadInt16();
                    sensor.Name = this.Response.ReadString();

                    list.Add(sensor);

                    // The check runs after each add, so a list that reaches 300 entries throws. At
                    // most 299 sensors are ever returned.
                    if (list.Count == 300)
                    {
                        string text = TelvarenIntellectResources.Text(
                            TelvarenIntellectException.Comm_Tools
                            );
                        throw new TelvarenCommunicationException(text);
                    }
                }

                if (productsInfo.SelectedProduct != productId)
                {
                    this.SetSelectedProduct(productsInfo.SelectedProduct);
                }

                return list.ToArray();
            }
        }


        /// <summary>
        /// Uses the same select, command and restore sequence as GetAllSensors, sending 'D' with
        /// the sensor ID and reading only the end reply.
        /// </summary>
        public void DeleteSensor(short productId, short sensorId)
        {
            this.ThrowIfDisposed();

            lock (this.SyncCommands)
            {
                TelvarenIntellectProductsInfo productsInfo = this.GetProductsInfo();
                if (productsInfo.SelectedProduct != productId)
                {
                    this.SetSelectedProduct(productId);
                }

                this.InitializeBothBuffers('S');

                // Request sensor delete.
                this.Request.WriteUInt8('D');
                this.Request.WriteInt16(sensorId);

                this.Request.Send();

                // OK
                this.Response.ReceiveEndReply();

                if (productsInfo.SelectedProduct != productId)
                {
                    this.SetSelectedProduct(productsInfo.SelectedProduct);
                }
            }
        }


        /// <summary>
        /// Sends 'A' with the type as a 16-bit value. The returned Type comes from the argument,
        /// not the reply, which carries only the new ID and name.
        /// </summary>
        public TelvarenIntellectSensor AddSensor(short productId, TelvarenIntellectSensorType sensorType)
        {
            this.ThrowIfDisposed();

            lock (this.SyncCommands)
            {
                TelvarenIntellectProductsInfo productsInfo = this.GetProductsInfo();
                if (productsInfo.SelectedProduct != productId)
                {
                    this.SetSelectedProduct(productId);
                }

                this.InitializeBothBuffers('S');

                // Request sensor add.
                this.Request.WriteUInt8('A');
                this.Request.WriteInt16((short) sensorType);

                this.Request.Send();

                this.Response.ReceiveReplyLine();
                TelvarenIntellectSensor sensor;
                sensor.Type = (short) sensorType;
                sensor.ID   = this.Response.ReadInt16();
                sensor.Name = this.Response.ReadString();

                // OK
                this.Response.ReceiveEndReply();

                if (productsInfo.SelectedProduct != productId)
                {
                    this.SetSelectedProduct(productsInfo.SelectedProduct);
                }

                return sensor;
            }
        }


        /// <summary>
        /// Reads one smart-link sensor's table through the sensor query, inside the usual select
        /// and restore sequence. A fixed series of header lines supplies the sensor name, a
        /// one-byte value, and the column and filter-row counts. The same limit of 50 applies as on
        /// the table path, and each cell then arrives on its own line.
        /// </summary>
        public TelvarenIntellectSmartLinkTable GetSmartLinkSensor(short productId, short sensorId)
        {
            this.ThrowIfDisposed();

            lock (this.SyncCommands)
            {
                TelvarenIntellectProductsInfo productsInfo = this.GetProductsInfo();
                if (productsInfo.SelectedProduct != productId)
                {
                    this.SetSelectedProduct(productId);
                }

                this.InitializeBothBuffers('S');

                // Request complete sensor information.
                this.Request.WriteUInt8('Q');
                this.Request.WriteInt16(sensorId);

                this.Request.Send();

                // <RGS> SENSORID SENSORTYPE SENSORNAME
                this.Response.ReceiveReplyLine();
                // The overload given sensorId reads the ID field. The type byte after it is
                // discarded.
                this.Response.ReadInt16(sensorId);
                this.Response.ReadUInt8();
                string name     =        this.Response.ReadString();

                // <RGS> PRODID PRODNAME SENSORID SENSORTYPE SENSORNAME
                this.Response.ReceiveReplyLine();

                // <CST> ORIGIN
                this.Response.ReceiveReplyLine();
                // The header lines that follow are consumed in a fixed sequence. Several are
                // received and not read at all, and others are read only in part, to keep the
                // position for the next line.
                this.Response.ReadString();

                // <CSO> SENSORID
                this.Response.ReceiveReplyLine();

                // <CSS> LOCKPARAMS ALIVE PAUSED NUMHISTORY
                this.Response.ReceiveReplyLine();
                this.Response.ReadUInt32();

                this.Response.ReceiveReplyLine();

                this.Response.ReceiveReplyLine();
                this.Response.ReadUInt16();
                this.Response.ReadString();

                this.Response.ReceiveReplyLine();
                byte rows           =        this.Response.ReadUInt8();

                this.Response.ReceiveReplyLine();

                this.Response.ReceiveReplyLine();
                ushort columns     =       this.Response.ReadUInt16();
                ushort filterRows  =       this.Response.ReadUInt16();

                // Fine tables are not supported by the device.
                if (columns > 50 || filterRows > 50)
                {
                    string text = TelvarenIntellectResources.Text(
                        TelvarenIntellectException.Comm_SmartLink
                        );
                    string message = string.Format(
                        text,
                        filterRows,
                        columns
                        );
                    throw new TelvarenCommunicationException(message);
                }

                // sensorId fills the table ID slot and the byte read earlier fills the
                // actual-table slot. filterRows and columns set the table's dimensions.
                TelvarenIntellectSmartLinkTable table = new TelvarenIntellectSmartLinkTable(
                    (ushort) sensorId, rows, name, filterRows, columns
                    );

                // <CST> C " " "" F C X Y
                if (this.Response.ReceiveNextReplyLine())
                {
                    for (ushort row = 0; row < filterRows; row++)
                    {
                        for (ushort column = 0; column < columns; column++)
                        {
                            // Here the column index comes before the row index, the reverse of the
                            // table path.
                            this.Response.ReadUInt16(column);
                            this.Response.ReadUInt16(row);

                            TelvarenIntellectSmartLinkCell cell = new TelvarenIntellectSmartLinkCell();
                            cell.FailChar        = (char) this.Response.ReadUInt8();
                            cell.PlaceHolderZero = (this.Response.ReadUInt8() == 0) ? false : true;

                            // A 16-bit value before the expression is read and discarded. The
                            // expression is then read as a plain string.
                            this.Response.ReadUInt16();
                            cell.Expression      = this.Response.ReadString();

                            table.SetCell(row, column, cell);

                            // <CST> C " " "" F C X Y
                            this.Response.ReceiveNextReplyLine();
                        }
                    }
                }

                if (productsInfo.SelectedProduct != productId)
                {
                    this.SetSelectedProduct(productsInfo.SelectedProduct);
                }

                return table;
            }
        }


        /// <summary>
        /// Resizes through sensor command 'P' with sub-opcode 5 on the sensor ID, sending the
        /// column count before the row count. It runs inside the same select and restore sequence
        /// as the other sensor commands.
        /// </summary>
        private void SetSmartLinkTableSizeFrameWork(short productId,
                                                    ushort tableId,
                                                    ushort rowCount,
                                                    ushort columnCount
                                                    )
        {
            lock (this.SyncCommands)
            {
                TelvarenIntellectProductsInfo productsInfo = this.GetProductsInfo();
                if (productsInfo.SelectedProduct != productId)
                {
                    this.SetSelectedProduct(productId);
                }

                this.InitializeBothBuffers('S');

                // OpCode
                this.Request.WriteUInt8('P');
                // Sensor Id
                this.Request.WriteUInt16(tableId);
                // Sub OpCode
                this.Request.WriteUInt8(5);

                // Table column count
                this.Request.WriteUInt16(columnCount);
                // Table row count
                this.Request.WriteUInt16(rowCount);

                this.Request.Send();

                // OK
                this.Response.ReceiveEndReply();

                if (productsInfo.SelectedProduct != productId)
                {
                    this.SetSelectedProduct(productsInfo.SelectedProduct);
                }
            }
        }


        /// <summary>
        /// Builds the same info shape as the table path by listing the product's sensors and
        /// reading the table of each sensor whose type is 15. Each GetAllSensors and
        /// GetSmartLinkSensor call does its own select and restore. Product -1 returns only
        /// ProductId, and a product with no such sensors gets an empty Tables array.
        /// </summary>
        private TelvarenIntellectSmartLinkInfo GetSmartLinkInfoFrameWork(short productId)
        {
            TelvarenIntellectSmartLinkInfo smInfo = new TelvarenIntellectSmartLinkInfo();
            smInfo.ProductId = productId;

            if (productId == -1)
            {
                return smInfo;
            }

            // Get all the sensors in this product.
            TelvarenIntellectSensor[] sensors = this.GetAllSensors(productId);

            List<TelvarenIntellectSmartLinkTable> smLinkList = new List<TelvarenIntellectSmartLinkTable>();

            foreach (TelvarenIntellectSensor sensor in sensors)
            {
                if (sensor.Type == 15) //if sensor is smartlink get table info.
                {
                    TelvarenIntellectSmartLinkTable smLink = GetSmartLinkSensor(productId, sensor.ID);
                    smLinkList.Add(smLink);
                }
            }

            smInfo.Tables = smLinkList.ToArray();

            return smInfo;
        }


        /// <summary>
        /// Creates a SmartLink sensor on the product and returns its short ID, cast to ushort, as
        /// the new table ID.
        /// </summary>
        private ushort AddSmartLinkTableFrameWork(short productId, ushort tableId)
        {
            TelvarenIntellectSensor smLink = this.AddSensor(productId, TelvarenIntellectSensorType.SmartLink);

            return (ushort) smLink.ID;
        }


        /// <summary>
        /// Deleting a framework table means deleting its sensor, so the ushort table ID is cast
        /// back to the short sensor ID.
        /// </summary>
        private void DeleteSmartLinkTableFrameWork(short productId, ushort tableId)
        {
            this.DeleteSensor(productId, (short) tableId);
        }


        /// <summary>
        /// Sends sub-opcode 6 with the column index before the row index, then the fail character,
        /// the placeholder flag as a signed byte, and the expression as a 16-bit length followed by
        /// the text. cell.Expression must not be null, because its Length is read. The length
        /// counts characters, so a 5-character expression is preceded by 5.
        /// </summary>
        private void SetSmartLinkTableCellFrameWork(short productId,
                                                    ushort tableId,
                                                    ushort rowIndex,
                                                    ushort columnIndex,
                                                    TelvarenIntellectSmartLinkCell cell
                                                    )
        {
            lock (this.SyncCommands)
            {
                TelvarenIntellectProductsInfo info = this.GetProductsInfo();
                if (info.SelectedProduct != productId)
                {
                    this.SetSelectedProduct(productId);
                }

                this.InitializeBothBuffers('S');

                // Op Code
                this.Request.WriteUInt8('P');
                // Sensor Id
                this.Request.WriteUInt16(tableId);
                // Sub Op Code
                this.Request.WriteUInt8(6);

                // Table Column Index
                this.Request.WriteUInt16(columnIndex);
                // Table Row Index
                this.Request.WriteUInt16(rowIndex);
                // Fail Cell Char for Filter
                this.Request.WriteUInt8(cell.FailChar);
                // PlaceHolderZero - Filling Cell with essentially the null cell.
                this.Request.WriteInt8(cell.PlaceHolderZero);
                // Expression Cell
                this.Request.WriteUInt16((ushort) cell.Expression.Length);
                this.Request.WriteString(cell.Expression);

                this.Request.Send();

                // OK
                this.Response.ReceiveEndReply();

                if (info.SelectedProduct != productId)
                {
                    this.SetSelectedProduct(info.SelectedProduct);
                }
            }
        }


        /// <summary>
        /// Major version 1 uses the per-product table commands. Any other major version, including
        /// 0 before Connect has run, uses the sensor-based commands.
        /// </summary>
        public TelvarenIntellectSmartLinkInfo GetSmartLinkInfo(short productId)
        {
            this.ThrowIfDisposed();

            if (this.FirmwareVersion.Major == 1)
            {
                return this.GetSmartLinkInfoIntellect(productId);
            }
            else
            {
                return this.GetSmartLinkInfoFrameWork(productId);
            }
        }

        /// <summary>
        /// Uses the same version split. The returned ID is the device's table ID on version 1 and
        /// the new sensor's ID otherwise.
        /// </summary>
        public ushort AddSmartLinkTable(short productId, ushort tableId)
        {
            this.ThrowIfDisposed();

            if (this.FirmwareVersion.Major == 1)
            {
                return this.AddSmartLinkTableIntellect(productId, tableId);
            }
            else
            {
                return this.AddSmartLinkTableFrameWork(productId, tableId);
            }
        }

        /// <summary>
        /// Disposal is checked here because the table-path helpers do not check it themselves.
        /// </summary>
        public void DeleteSmartLinkTable(short productId, ushort tableId)
        {
            this.ThrowIfDisposed();

            if (this.FirmwareVersion.Major == 1)
            {
                this.DeleteSmartLinkTableIntellect(productId, tableId);
            }
            else
            {
                this.DeleteSmartLinkTableFrameWork(productId, tableId);
            }
        }


        /// <summary>
        /// Both paths receive the counts in row, column order. The sensor path writes the columns
        /// first when it builds its request.
        /// </summary>
        public void SetSmartLinkTableSize(short productId,
                                          ushort tableId,
                                          ushort rowCount,
                                          ushort columnCount
                                          )
        {
            this.ThrowIfDisposed();

            if (this.FirmwareVersion.Major == 1)
            {
                this.SetSmartLinkTableSizeIntellect(productId,
                                                    tableId,
                                                    rowCount,
                                                    columnCount
                                                    );
            }
            else
            {
                this.SetSmartLinkTableSizeFrameWork(productId,
                                                    tableId,
                                                    rowCount,
                                                    columnCount
                                                    );
            }
        }


        /// <summary>
        /// The cell goes out in the quoted-string table form on version 1, and in the
        /// length-prefixed sensor form otherwise.
        /// </summary>
        public void SetSmartLinkTableCell(short productId,
                                          ushort tableId,
                                          ushort rowIndex,
                                          ushort columnIndex,
                                          TelvarenIntellectSmartLinkCell cell
                                          )
        {
            this.ThrowIfDisposed();

            if (this.FirmwareVersion.Major == 1)
            {
                this.SetSmartLinkTableCellIntellect(productId,
                                                    tableId,
                                                    rowIndex,
                                                    columnIndex,
                                                    cell
                                                    );
            }
            else
            {
                this.SetSmartLinkTableCellFrameWork(productId,
                                                    tableId,
                                                    rowIndex,
                                                    columnIndex,
                                                    cell
                                                    );
            }
        }


        /// <summary>
        /// Sends the 'e' 'e' subcommand in the 'a' group with four address bytes and two 32-bit
        /// sizes. It reads two reply lines, then tries to read a third line and the end reply.
        /// </summary>
        [CoverageExclude]
        public void TestEthernetPerformance(IPAddress ipAddress, uint maxSendSize, uint totalSendSize)
        {
            this.ThrowIfDisposed();

            // Only the first four address bytes are sent, so the address must be IPv4; an IPv6
            // address has sixteen bytes, and only its first four would go out.
            byte[] bytes = ipAddress.GetAddressBytes();

            lock (this.SyncCommands)
            {
                this.InitializeBothBuffers('a');

                this.Request.WriteUInt8('e');
                this.Request.WriteUInt8('e');

                this.Request.WriteUInt8(bytes[0]);
                this.Request.WriteUInt8(bytes[1]);
                this.Request.WriteUInt8(bytes[2]);
                this.Request.WriteUInt8(bytes[3]);
                this.Request.WriteUInt32(maxSendSize);
                this.Request.WriteUInt32(totalSendSize);

                this.Request.Send();


                this.Response.ReceiveReplyLine();

                this.Response.ReceiveReplyLine();

                try
                {
                    // Only failures while reading the third line or the end reply are swallowed.
                    // Failures on the first two reply lines still reach the caller.
                    this.Response.ReceiveReplyLine();

                    this.Response.ReceiveEndReply();
                }
                catch
                {
                    // Ignore, as the firmware will close the connection before we
                    // have a chance to read it, due to our disruptions.
                }
            }
        }


        /// <summary>
        /// Calls ClearBuffer on both buffers instead of InitializeBothBuffers, and writes no
        /// command letter. The keep-alive is then sent, and its reply awaited, under the same lock
        /// as every other exchange.
        /// </summary>
        public void KeepAlive()
        {
            this.ThrowIfDisposed();

            lock (this.SyncCommands)
            {
                this.Request.ClearBuffer();
                this.Response.ClearBuffer();

                this.Request.SendKeepAlive();

                this.Response.ReceiveKeepAliveReply();
            }
        }
    }

    #endregion
}
