/*
 * Shows read-only properties of a vision sensor on tab pages for identity, memory with SD card,
 * and supported tools, filling them in two passes. Initialize first copies what the in-memory host
 * objects already hold into the text boxes. ConnectAndUpdateAsync then runs ReadDataFromSensor on
 * a worker thread, which logs on through a native-mode client, sends a fixed series of commands
 * and stores each raw reply in a field. After the await, UpdateHandler parses those tagged replies
 * with FindElement and overwrites the text boxes, the RAM size and the tool list. UpdateHandler
 * also runs from OnHandleCreated, before any reply exists, so each parse is guarded by a null or
 * empty check. The reply fields and the client queue are shared between the worker and the UI
 * thread, and OnFormClosing cancels the token that the post-await check reads.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.Explorer.Framework;
using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.ExplorerPlugin.Resources;
using Cognex.InSight.NativeMode;
using Cognex.InSight.Net;
using Cognex.InSight.Sensor;
using Newtonsoft.Json;

namespace Cognex.Explorer.InSight
{
    public class PropertiesDialog : Cognex.InSight.Controls.UI.Dialog
    {
        private System.ComponentModel.IContainer components;
        private Cognex.InSight.Controls.UI.TabControl tabProperties;
        private Telerik.WinControls.UI.RadPageViewPage tabSensor;
        private Cognex.InSight.Controls.UI.TextBox txtName;
        private Cognex.InSight.Controls.UI.Label lblNameHeader;
        private Cognex.InSight.Controls.UI.Label lblMacAddressHeader;
        private Cognex.InSight.Controls.UI.TextBox txtMacAddress;
        private Cognex.InSight.Controls.UI.TextBox txtFirmwareVersion;
        private Cognex.InSight.Controls.UI.Label lblFirmwareVersionHeader;
        private Cognex.InSight.Controls.UI.TextBox txtIpAddress;
        private Cognex.InSight.Controls.UI.Label lblIpAddressHeader;
        private Cognex.InSight.Controls.UI.TextBox txtSerialNumber;
        private Cognex.InSight.Controls.UI.Label lblSerialNumberHeader;
        private Cognex.InSight.Controls.UI.TextBox txtMonitorVersion;
        private Cognex.InSight.Controls.UI.Label lblMonitorVersionHeader;
        private Cognex.InSight.Controls.UI.TextBox txtModelNumber;
        private Cognex.InSight.Controls.UI.Label lblModelNumberHeader;
        private Cognex.InSight.Controls.UI.TextBox txt1460SerialNumber;
        private Cognex.InSight.Controls.UI.Label lbl1460SerialNumberHeader;
        private Cognex.InSight.Controls.UI.TextBox txt1460Version;
        private Cognex.InSight.Controls.UI.Label lbl1460VersionHeader;
        private Telerik.WinControls.UI.RadPageViewPage tabMemory;
        private Cognex.InSight.Controls.UI.TextBox txtRamSize;
        private Cognex.InSight.Controls.UI.Label lblRamSizeHeader;
        private Cognex.InSight.Controls.UI.TextBox txtHeapLargestBlock;
        private Cognex.InSight.Controls.UI.Label lblHeapLargestBlockHeader;
        private Cognex.InSight.Controls.UI.TextBox txtHeap;
        private Cognex.InSight.Controls.UI.Label lblHeapHeader;
        private Cognex.InSight.Controls.UI.TextBox txtFlashAvailable;
        private Cognex.InSight.Controls.UI.Label lblFlashAvailableHeader;
        private Cognex.InSight.Controls.UI.TextBox txtFlashSize;
        private Cognex.InSight.Controls.UI.Label lblFlashSizeHeader;
        private Telerik.WinControls.UI.RadPageViewPage tabSecurity;
        private Cognex.InSight.Controls.UI.GridView lstSupportedTools;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private Cognex.InSight.Controls.UI.Label lblSDCardAvailableHeader;
        private Cognex.InSight.Controls.UI.Label lblSDCardSizeHeader;
        private Cognex.InSight.Controls.UI.Label lblSDCardUsedHeader;
        private Cognex.InSight.Controls.UI.TextBox txtSDCardAvailable;
        private Cognex.InSight.Controls.UI.TextBox txtSDCardUsed;
        private Cognex.InSight.Controls.UI.TextBox txtSDCardSize;

        /// <summary>
        /// Set by Initialize. Both Host and every command sent in ReadDataFromSensor depend on it,
        /// so Initialize must run before the dialog is shown.
        /// </summary>
        private SolmetorInSightSensor mSensor;
        /// <summary>
        /// Credentials copied from the explorer context in Initialize and passed unchanged to the
        /// native-mode Connect call on the worker thread.
        /// </summary>
        private string mUserName;
        private string mPassword;

        /// <summary>
        /// Rows of the supported-tools grid. InitializeGridView binds it, and UpdateSecurity
        /// rebuilds it under DeferRefresh so the grid redraws once per rebuild.
        /// </summary>
        private readonly BindingList<PropertiesItem> mItems = new BindingList<PropertiesItem>();
        /// <summary>
        /// Cancelled in OnFormClosing. ConnectAndUpdateAsync checks it after the worker finishes,
        /// so replies that arrive after closing are not written to disposed controls.
        /// </summary>
        private readonly CancellationTokenSource mTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Pairs each tool flag with its display text. Enumeration order is the order the tools
        /// appear in the grid.
        /// </summary>
        private readonly KeyValueList<SolmetorSupportedTools, string> mPossibleSupportedToolsList;
        /// <summary>
        /// Holds the native-mode client while ReadDataFromSensor uses it, so OnFormClosing on the
        /// UI thread can reach that client and dispose it.
        /// </summary>
        private readonly ConcurrentQueue<IDisposable> mConnectedClient = new ConcurrentQueue<IDisposable>();

        public PropertiesDialog()
        {
            InitializeComponent();

            // The security page is taken out of the tab control here. Dispose therefore disposes
            // tabSecurity directly, because it is no longer a child of the tab control.
            tabProperties.Pages.Remove(tabSecurity);
            tabProperties.SelectedPage = tabSensor;

            mPossibleSupportedToolsList = new KeyValueList<SolmetorSupportedTools, string>
                                              {
                                                  {
                                                      SolmetorSupportedTools.Blob,
                                                      InSightPlugin.Blob
                                                      },
                                                  {
                                                      SolmetorSupportedTools.Color,
                                                      InSightPlugin.Color
                                                      },
                                                  {
                                                      SolmetorSupportedTools.CompareImage,
                                                      InSightPlugin.CompareImage
                                                      },
                                                  {
                                                      SolmetorSupportedTools.CvtIdCode,
                                                      InSightPlugin.CvtIdCode
                                                      },
                                                  {
                                                      SolmetorSupportedTools.CvtIdVerify,
                                                      InSightPlugin.CvtIdVerify
                                                      },
                                                  {
                                                      SolmetorSupportedTools.CvtPatmax,
                                                      InSightPlugin.CvtPatMax
                                                      },
                                                  {
                                                      SolmetorSupportedTools.Edge,
                                                      InSightPlugin.Edge
                                                      },
                                                  {
                                                      SolmetorSupportedTools.Geometry,
                                                      InSightPlugin.Geometry
                                                      },
                                                  {
                                                      SolmetorSupportedTools.Histogram,
                                                      InSightPlugin.Histogram
                                                      },
                                                  {
                                                      SolmetorSupportedTools.Image,
                                                      InSightPlugin.Image
                                                      },
                                                  {
                                                      SolmetorSupportedTools.OCV,
                                                      InSightPlugin.OCV
                                                      },
                                                  {
                                                      SolmetorSupportedTools.PatFind,
                                                      InSightPlugin.PatFind
                                                      },
                                                  {
                                                      SolmetorSupportedTools.Symbol,
                                                      InSightPlugin.Symbol
                                                      },
                                                  {
                                                      SolmetorSupportedTools.Transforms,
                                                      InSightPlugin.Transforms
                                                      },
                                                  {
                                                      SolmetorSupportedTools.Wafer,
                                                      InSightPlugin.Wafer
                                                      },
                                                  {
                                                      SolmetorSupportedTools.Wafer2D,
                                                      InSightPlugin.Wafer2D
                                                      },
                                                                                                {
                                                      SolmetorSupportedTools.WaferBarcode,
                                                      InSightPlugin.WaferBarcode
                                                      },
                                                                                                {
                                                      SolmetorSupportedTools.WaferOCR,
                                                      InSightPlugin.WaferOCR
                                                      }
                              };
        }

        /// <summary>
        /// Builds the controls. On both pages each label sits in column 0 and its read-only,
        /// non-tab-stop text box sits in column 2 of the same row. Text, sizes and positions come
        /// from the form's resources through ApplyResources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesDialog));
            this.tabProperties = new Cognex.InSight.Controls.UI.TabControl();
            this.tabSensor = new Telerik.WinControls.UI.RadPageViewPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblNameHeader = new Cognex.InSight.Controls.UI.Label();
            this.txt1460Version = new Cognex.InSight.Controls.UI.TextBox();
            this.lblModelNumberHeader = new Cognex.InSight.Controls.UI.Label();
            this.txt1460SerialNumber = new Cognex.InSight.Controls.UI.TextBox();
            this.lbl1460VersionHeader = new Cognex.InSight.Controls.UI.Label();
            this.txtMonitorVersion = new Cognex.InSight.Controls.UI.TextBox();
            this.lblFirmwareVersionHeader = new Cognex.InSight.Controls.UI.Label();
            this.txtSerialNumber = new Cognex.InSight.Controls.UI.TextBox();
            this.lblMacAddressHeader = new Cognex.InSight.Controls.UI.Label();
            this.txtIpAddress = new Cognex.InSight.Controls.UI.TextBox();
            this.lbl1460SerialNumberHeader = new Cognex.InSight.Controls.UI.Label();
            this.txtMacAddress = new Cognex.InSight.Controls.UI.TextBox();
            this.txtFirmwareVersion = new Cognex.InSight.Controls.UI.TextBox();
            this.lblIpAddressHeader = new Cognex.InSight.Controls.UI.Label();
            this.txtModelNumber = new Cognex.InSight.Controls.UI.TextBox();
            this.lblSerialNumberHeader = new Cognex.InSight.Controls.UI.Label();
            this.lblMonitorVersionHeader = new Cognex.InSight.Controls.UI.Label();
            this.txtName = new Cognex.InSight.Controls.UI.TextBox();
            this.tabMemory = new Telerik.WinControls.UI.RadPageViewPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.lblFlashSizeHeader = new Cognex.InSight.Controls.UI.Label();
            this.txtHeapLargestBlock = new Cognex.InSight.Controls.UI.TextBox();
            this.txtRamSize = new Cognex.InSight.Controls.UI.TextBox();
            this.txtHeap = new Cognex.InSight.Controls.UI.TextBox();
            this.txtFlashSize = new Cognex.InSight.Controls.UI.TextBox();
            this.lblRamSizeHeader = new Cognex.InSight.Controls.UI.Label();
            this.lblHeapLargestBlockHeader = new Cognex.InSight.Controls.UI.Label();
            this.lblFlashAvailableHeader = new Cognex.InSight.Controls.UI.Label();
            this.txtFlashAvailable = new Cognex.InSight.Controls.UI.TextBox();
            this.lblHeapHeader = new Cognex.InSight.Controls.UI.Label();
            this.tabSecurity = new Telerik.WinControls.UI.RadPageViewPage();
            this.lstSupportedTools = new Cognex.InSight.Controls.UI.GridView();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblSDCardSizeHeader = new Cognex.InSight.Controls.UI.Label();
            this.lblSDCardUsedHeader = new Cognex.InSight.Controls.UI.Label();
            this.lblSDCardAvailableHeader = new Cognex.InSight.Controls.UI.Label();
            this.txtSDCardSize = new Cognex.InSight.Controls.UI.TextBox();
            this.txtSDCardUsed = new Cognex.InSight.Controls.UI.TextBox();
            this.txtSDCardAvailable = new Cognex.InSight.Controls.UI.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.tabProperties)).BeginInit();
            this.tabProperties.SuspendLayout();
            this.tabSensor.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblNameHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt1460Version)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblModelNumberHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt1460SerialNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl1460VersionHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMonitorVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFirmwareVersionHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSerialNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMacAddressHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIpAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl1460SerialNumberHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMacAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFirmwareVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIpAddressHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtModelNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSerialNumberHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMonitorVersionHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).BeginInit();
            this.tabMemory.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblFlashSizeHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeapLargestBlock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRamSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFlashSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRamSizeHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblHeapLargestBlockHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFlashAvailableHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFlashAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblHeapHeader)).BeginInit();
            this.tabSecurity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstSupportedTools)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstSupportedTools.MasterTemplate)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblSDCardSizeHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSDCardUsedHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSDCardAvailableHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSDCardSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSDCardUsed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSDCardAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tabProperties
            // 
            this.tabProperties.Controls.Add(this.tabSensor);
            this.tabProperties.Controls.Add(this.tabMemory);
            this.tabProperties.Controls.Add(this.tabSecurity);
            resources.ApplyResources(this.tabProperties, "tabProperties");
            this.tabProperties.Name = "tabProperties";
            this.tabProperties.SelectedPage = this.tabSensor;
            // 
            // tabSensor
            // 
            this.tabSensor.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.tabSensor, "tabSensor");
            this.tabSensor.Name = "tabSensor";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblNameHeader, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txt1460Version, 2, 10);
            this.tableLayoutPanel1.Controls.Add(this.lblModelNumberHeader, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txt1460SerialNumber, 2, 9);
            this.tableLayoutPanel1.Controls.Add(this.lbl1460VersionHeader, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.txtMonitorVersion, 2, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblFirmwareVersionHeader, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtSerialNumber, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblMacAddressHeader, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtIpAddress, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.lbl1460SerialNumberHeader, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.txtMacAddress, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtFirmwareVersion, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblIpAddressHeader, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtModelNumber, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblSerialNumberHeader, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblMonitorVersionHeader, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.txtName, 2, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblNameHeader
            // 
            resources.ApplyResources(this.lblNameHeader, "lblNameHeader");
            this.lblNameHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblNameHeader.Name = "lblNameHeader";
            this.lblNameHeader.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt1460Version
            // 
            resources.ApplyResources(this.txt1460Version, "txt1460Version");
            this.txt1460Version.Name = "txt1460Version";
            this.txt1460Version.ReadOnly = true;
            this.txt1460Version.TabStop = false;
            // 
            // lblModelNumberHeader
            // 
            resources.ApplyResources(this.lblModelNumberHeader, "lblModelNumberHeader");
            this.lblModelNumberHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblModelNumberHeader.Name = "lblModelNumberHeader";
            this.lblModelNumberHeader.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt1460SerialNumber
            // 
            resources.ApplyResources(this.txt1460SerialNumber, "txt1460SerialNumber");
            this.txt1460SerialNumber.Name = "txt1460SerialNumber";
            this.txt1460SerialNumber.ReadOnly = true;
            this.txt1460SerialNumber.TabStop = false;
            // 
            // lbl1460VersionHeader
            // 
            resources.ApplyResources(this.lbl1460VersionHeader, "lbl1460VersionHeader");
            this.lbl1460VersionHeader.BackColor = System.Drawing.Color.Transparent;
            this.lbl1460VersionHeader.Name = "lbl1460VersionHeader";
            this.lbl1460VersionHeader.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtMonitorVersion
            // 
            resources.ApplyResources(this.txtMonitorVersion, "txtMonitorVersion");
            this.txtMonitorVersion.Name = "txtMonitorVersion";
            this.txtMonitorVersion.ReadOnly = true;
            this.txtMonitorVersion.TabStop = false;
            // 
            // lblFirmwareVersionHeader
            // 
            resources.ApplyResources(this.lblFirmwareVersionHeader, "lblFirmwareVersionHeader");
            this.lblFirmwareVersionHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblFirmwareVersionHeader.Name = "lblFirmwareVersionHeader";
            this.lblFirmwareVersionHeader.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSerialNumber
            // 
            resources.ApplyResources(this.txtSerialNumber, "txtSerialNumber");
            this.txtSerialNumber.Name = "txtSerialNumber";
            this.txtSerialNumber.ReadOnly = true;
            this.txtSerialNumber.TabStop = false;
            // 
            // lblMacAddressHeader
            // 
            resources.ApplyResources(this.lblMacAddressHeader, "lblMacAddressHeader");
            this.lblMacAddressHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblMacAddressHeader.Name = "lblMacAddressHeader";
            this.lblMacAddressHeader.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtIpAddress
            // 
            resources.ApplyResources(this.txtIpAddress, "txtIpAddress");
            this.txtIpAddress.Name = "txtIpAddress";
            this.txtIpAddress.ReadOnly = true;
            this.txtIpAddress.TabStop = false;
            // 
            // lbl1460SerialNumberHeader
            // 
            resources.ApplyResources(this.lbl1460SerialNumberHeader, "lbl1460SerialNumberHeader");
            this.lbl1460SerialNumberHeader.BackColor = System.Drawing.Color.Transparent;
            this.lbl1460SerialNumberHeader.Name = "lbl1460SerialNumberHeader";
            this.lbl1460SerialNumberHeader.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtMacAddress
            // 
            resources.ApplyResources(this.txtMacAddress, "txtMacAddress");
            this.txtMacAddress.Name = "txtMacAddress";
            this.txtMacAddress.ReadOnly = true;
            this.txtMacAddress.TabStop = false;
            // 
            // txtFirmwareVersion
            // 
            resources.ApplyResources(this.txtFirmwareVersion, "txtFirmwareVersion");
            this.txtFirmwareVersion.Name = "txtFirmwareVersion";
            this.txtFirmwareVersion.ReadOnly = true;
            this.txtFirmwareVersion.TabStop = false;
            // 
            // lblIpAddressHeader
            // 
            resources.ApplyResources(this.lblIpAddressHeader, "lblIpAddressHeader");
            this.lblIpAddressHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblIpAddressHeader.Name = "lblIpAddressHeader";
            this.lblIpAddressHeader.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtModelNumber
            // 
            resources.ApplyResources(this.txtModelNumber, "txtModelNumber");
            this.txtModelNumber.Name = "txtModelNumber";
            this.txtModelNumber.ReadOnly = true;
            this.txtModelNumber.TabStop = false;
            // 
            // lblSerialNumberHeader
            // 
            resources.ApplyResources(this.lblSerialNumberHeader, "lblSerialNumberHeader");
            this.lblSerialNumberHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblSerialNumberHeader.Name = "lblSerialNumberHeader";
            this.lblSerialNumberHeader.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMonitorVersionHeader
            // 
            resources.ApplyResources(this.lblMonitorVersionHeader, "lblMonitorVersionHeader");
            this.lblMonitorVersionHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblMonitorVersionHeader.Name = "lblMonitorVersionHeader";
            this.lblMonitorVersionHeader.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.TabStop = false;
            // 
            // tabMemory
            // 
            this.tabMemory.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.tabMemory, "tabMemory");
            this.tabMemory.Name = "tabMemory";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.txtSDCardAvailable, 2, 10);
            this.tableLayoutPanel3.Controls.Add(this.txtSDCardUsed, 2, 9);
            this.tableLayoutPanel3.Controls.Add(this.txtSDCardSize, 2, 8);
            this.tableLayoutPanel3.Controls.Add(this.lblSDCardAvailableHeader, 0, 10);
            this.tableLayoutPanel3.Controls.Add(this.lblFlashSizeHeader, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.txtHeapLargestBlock, 2, 6);
            this.tableLayoutPanel3.Controls.Add(this.txtRamSize, 2, 4);
            this.tableLayoutPanel3.Controls.Add(this.txtHeap, 2, 5);
            this.tableLayoutPanel3.Controls.Add(this.txtFlashSize, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.lblRamSizeHeader, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.lblHeapLargestBlockHeader, 0, 6);
            this.tableLayoutPanel3.Controls.Add(this.lblFlashAvailableHeader, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.txtFlashAvailable, 2, 2);
            this.tableLayoutPanel3.Controls.Add(this.lblHeapHeader, 0, 5);
            this.tableLayoutPanel3.Controls.Add(this.lblSDCardSizeHeader, 0, 8);
            this.tableLayoutPanel3.Controls.Add(this.lblSDCardUsedHeader, 0, 9);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // lblFlashSizeHeader
            // 
            resources.ApplyResources(this.lblFlashSizeHeader, "lblFlashSizeHeader");
            this.lblFlashSizeHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblFlashSizeHeader.Name = "lblFlashSizeHeader";
            this.lblFlashSizeHeader.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtHeapLargestBlock
            // 
            resources.ApplyResources(this.txtHeapLargestBlock, "txtHeapLargestBlock");
            this.txtHeapLargestBlock.Name = "txtHeapLargestBlock";
            this.txtHeapLargestBlock.ReadOnly = true;
            this.txtHeapLargestBlock.TabStop = false;
            // 
            // txtRamSize
            // 
            resources.ApplyResources(this.txtRamSize, "txtRamSize");
            this.txtRamSize.Name = "txtRamSize";
            this.txtRamSize.ReadOnly = true;
            this.txtRamSize.TabStop = false;
            // 
            // txtHeap
            // 
            resources.ApplyResources(this.txtHeap, "txtHeap");
            this.txtHeap.Name = "txtHeap";
            this.txtHeap.ReadOnly = true;
            this.txtHeap.TabStop = false;
            // 
            // txtFlashSize
            // 
            resources.ApplyResources(this.txtFlashSize, "txtFlashSize");
            this.txtFlashSize.Name = "txtFlashSize";
            this.txtFlashSize.ReadOnly = true;
            this.txtFlashSize.TabStop = false;
            // 
            // lblRamSizeHeader
            // 
            resources.ApplyResources(this.lblRamSizeHeader, "lblRamSizeHeader");
            this.lblRamSizeHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblRamSizeHeader.Name = "lblRamSizeHeader";
            this.lblRamSizeHeader.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHeapLargestBlockHeader
            // 
            resources.ApplyResources(this.lblHeapLargestBlockHeader, "lblHeapLargestBlockHeader");
            this.lblHeapLargestBlockHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblHeapLargestBlockHeader.Name = "lblHeapLargestBlockHeader";
            this.lblHeapLargestBlockHeader.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFlashAvailableHeader
            // 
            resources.ApplyResources(this.lblFlashAvailableHeader, "lblFlashAvailableHeader");
            this.lblFlashAvailableHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblFlashAvailableHeader.Name = "lblFlashAvailableHeader";
            this.lblFlashAvailableHeader.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtFlashAvailable
            // 
            resources.ApplyResources(this.txtFlashAvailable, "txtFlashAvailable");
            this.txtFlashAvailable.Name = "txtFlashAvailable";
            this.txtFlashAvailable.ReadOnly = true;
            this.txtFlashAvailable.TabStop = false;
            // 
            // lblHeapHeader
            // 
            resources.ApplyResources(this.lblHeapHeader, "lblHeapHeader");
            this.lblHeapHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblHeapHeader.Name = "lblHeapHeader";
            this.lblHeapHeader.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabSecurity
            // 
            this.tabSecurity.Controls.Add(this.lstSupportedTools);
            resources.ApplyResources(this.tabSecurity, "tabSecurity");
            this.tabSecurity.Name = "tabSecurity";
            // 
            // lstSupportedTools
            // 
            resources.ApplyResources(this.lstSupportedTools, "lstSupportedTools");
            this.lstSupportedTools.MasterTemplate.AllowCellContextMenu = false;
            this.lstSupportedTools.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.lstSupportedTools.Name = "lstSupportedTools";
            this.lstSupportedTools.ShowCellToolTips = false;
            this.lstSupportedTools.ShowNoDataText = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.tabProperties, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // lblSDCardSizeHeader
            // 
            resources.ApplyResources(this.lblSDCardSizeHeader, "lblSDCardSizeHeader");
            this.lblSDCardSizeHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblSDCardSizeHeader.Name = "lblSDCardSizeHeader";
            this.lblSDCardSizeHeader.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSDCardUsedHeader
            // 
            resources.ApplyResources(this.lblSDCardUsedHeader, "lblSDCardUsedHeader");
            this.lblSDCardUsedHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblSDCardUsedHeader.Name = "lblSDCardUsedHeader";
            this.lblSDCardUsedHeader.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSDCardAvailableHeader
            // 
            resources.ApplyResources(this.lblSDCardAvailableHeader, "lblSDCardAvailableHeader");
            this.lblSDCardAvailableHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblSDCardAvailableHeader.Name = "lblSDCardAvailableHeader";
            this.lblSDCardAvailableHeader.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSDCardSize
            // 
            resources.ApplyResources(this.txtSDCardSize, "txtSDCardSize");
            this.txtSDCardSize.Name = "txtSDCardSize";
            this.txtSDCardSize.ReadOnly = true;
            this.txtSDCardSize.TabStop = false;
            // 
            // txtSDCardUsed
            // 
            resources.ApplyResources(this.txtSDCardUsed, "txtSDCardUsed");
            this.txtSDCardUsed.Name = "txtSDCardUsed";
            this.txtSDCardUsed.ReadOnly = true;
            this.txtSDCardUsed.TabStop = false;
            // 
            // txtSDCardAvailable
            // 
            resources.ApplyResources(this.txtSDCardAvailable, "txtSDCardAvailable");
            this.txtSDCardAvailable.Name = "txtSDCardAvailable";
            this.txtSDCardAvailable.ReadOnly = true;
            this.txtSDCardAvailable.TabStop = false;
            // 
            // PropertiesDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PropertiesDialog";
            this.RootElement.ApplyShapeToControl = true;
            ((System.ComponentModel.ISupportInitialize)(this.tabProperties)).EndInit();
            this.tabProperties.ResumeLayout(false);
            this.tabSensor.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblNameHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt1460Version)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblModelNumberHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt1460SerialNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl1460VersionHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMonitorVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFirmwareVersionHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSerialNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMacAddressHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIpAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl1460SerialNumberHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMacAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFirmwareVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIpAddressHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtModelNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSerialNumberHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMonitorVersionHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).EndInit();
            this.tabMemory.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblFlashSizeHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeapLargestBlock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRamSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFlashSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRamSizeHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblHeapLargestBlockHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFlashAvailableHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFlashAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblHeapHeader)).EndInit();
            this.tabSecurity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstSupportedTools.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstSupportedTools)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblSDCardSizeHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSDCardUsedHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSDCardAvailableHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSDCardSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSDCardUsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSDCardAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The grid is unbound from mItems before the security page that holds it is
                // disposed.
                lstSupportedTools.DataSource = null;
                // tabSecurity was removed from tabProperties in the constructor, so it is not
                // disposed along with the other pages and is disposed explicitly here.
                tabSecurity.Dispose();

                if (mTokenSource != null)
                {
                    mTokenSource.Dispose();
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Must be called before the dialog is shown. It stores the sensor and credentials, fills
        /// the fields the host objects already know, and starts the background read. Without a
        /// Host, nothing is filled and no connection is attempted.
        /// </summary>
        public void Initialize(SolmetorInSightSensor sensor, ISolmetorExplorer context)
        {
            mSensor = sensor;
            mUserName = context.Username;
            mPassword = context.Password;

            // Reset so that UpdateHandler, including the call from OnHandleCreated, hides the SD
            // card rows until a read confirms that a card is present.
            mIsSDCardPresent = false;

            if (Host != null)
            {
                Text = string.Format(InSightPlugin.PropertiesTitle, Host.Name);

                txtName.Text = Host.Name;
                txtIpAddress.Text = Host.IPAddressString;

                // When there is no host sensor object, model, MAC, firmware and the tool list stay
                // empty here and are filled later from the device replies in UpdateHandler.
                if (mSensor.HostSensor != null)
                {
                    // Goes through the ModelNumber setter, which also fills the table-based RAM
                    // size and, for "pc" models, marks flash and RAM as not applicable.
                    ModelNumber = mSensor.HostSensor.ModelNumber;

                    txtMacAddress.Text = mSensor.HostSensor.MacAddress;
                    txtFirmwareVersion.Text = mSensor.HostSensor.VersionString;
                    try
                    {
                        txtSerialNumber.Text = mSensor.HostSensor.SerialNumber;
                    }
                    catch
                    {
                        // 'Try' is there because a 64x0 will throw an OutOfRange exception
                    }

                    // For a SolmetorHostSensor host, the tool list can be built at once. Otherwise
                    // mSecurityBytes is still null at this point, so SupportsTool returns false
                    // for every tool and the list starts empty.
                    UpdateSecurity();
                }

                // Fire-and-forget: Initialize returns at once, and the reply fields are filled on
                // a worker thread.
                ConnectAndUpdateAsync(mTokenSource.Token);
            }
        }

        /// <summary>
        /// Null until Initialize has stored a sensor, so callers that run before then (Initialize's
        /// own guard, SupportsTool) see no host.
        /// </summary>
        public SolmetorHost Host
        {
            get
            {
                if (mSensor != null)
                {
                    return mSensor.Host;
                }
                return null;
            }
        }

        /// <summary>
        /// The getter reads back the text box. The setter writes the text box, lower-cases the
        /// value, sets flash to not applicable for "pc" models and fills RAM from the model table.
        /// A null value throws at ToLower, so callers pass only non-empty strings.
        /// </summary>
        private string ModelNumber
        {
            get { return txtModelNumber.Text; }
            set
            {
                txtModelNumber.Text = value;

                string lowerCaseModelNumber = value.ToLower();

                if (lowerCaseModelNumber.StartsWith("pc"))
                {
                    txtFlashSize.Text = InSightPlugin.NotApplicable;
                }

                UpdateRameSize(lowerCaseModelNumber);
            }
        }

        /// <summary>
        /// Runs from OnLoad. The column key "EnabledTools" is generated from PropertiesItem's
        /// property name, so renaming that property breaks the header lookup.
        /// </summary>
        private void InitializeGridView()
        {
            lstSupportedTools.SetPropertiesToList(false);
            lstSupportedTools.UseSmallStyleGridView();
            lstSupportedTools.ShowColumnHeaders = true;
            lstSupportedTools.DataSource = mItems;
            
            lstSupportedTools.Columns["EnabledTools"].HeaderText = InSightPlugin.Tools;
        }

        /// <summary>
        /// Fills RAM from a model table as a fallback. The prefix checks ("pc", "ism1", "54", "56")
        /// are tried before the exact-match switch, so any model with one of those prefixes never
        /// reaches the switch. An unmatched model leaves the text box unchanged. For example,
        /// "ism1100" gives "128.0 MB" and "5400" gives "64.0 MB".
        /// </summary>
        private void UpdateRameSize(string modelNumber)
        {
            if (modelNumber.StartsWith("pc"))
            {
                txtRamSize.Text = InSightPlugin.NotApplicable;
            }
            else if (modelNumber.StartsWith("ism1"))
            {
                txtRamSize.Text = string.Format("{0:F1} MB", (float)(126 + 2));
            }
            else if (modelNumber.StartsWith("54"))
            {
                txtRamSize.Text = string.Format("{0:F1} MB", (float)(64));
            }
            else if (modelNumber.StartsWith("56"))
            {
                txtRamSize.Text = string.Format("{0:F1} MB", (float)(126 + 2));
                // "5605" also starts with "56", so it first gets the 128 MB value and is then
                // overwritten with "256.0 MB".
                if (modelNumber.Equals("5605"))
                    txtRamSize.Text = string.Format("{0:F1} MB", (float)256);
            }
            else
            {
                switch (modelNumber)
                {
                    case "1000":
                        txtRamSize.Text = string.Format("{0:F1} MB", (float)(16));
                        break;
                    case "1700":
                        txtRamSize.Text = string.Format("{0:F1} MB", (float)(16));
                        break;
                    case "1701":
                        txtRamSize.Text = string.Format("{0:F1} MB", (float)(16));
                        break;
                    case "1720":
                        txtRamSize.Text = string.Format("{0:F1} MB", (float)(32));
                        break;
                    case "1721":
                        txtRamSize.Text = string.Format("{0:F1} MB", (float)(32));
                        break;
                    case "4000":
                        txtRamSize.Text = string.Format("{0:F1} MB", (float)(16));
                        break;
                    case "4001":
                        txtRamSize.Text = string.Format("{0:F1} MB", (float)(16));
                        break;
                    case "5000":
                        txtRamSize.Text = string.Format("{0:F1} MB", (float)(32));
                        break;
                    case "5100":
                        txtRamSize.Text = string.Format("{0:F1} MB", (float)(64));
                        break;
                    // The value being compared has already been lower-cased, so this entry is
                    // written in lower case.
                    case "5100c":
                        txtRamSize.Text = string.Format("{0:F1} MB", (float)(64));
                        break;
                    case "5110":
                        txtRamSize.Text = string.Format("{0:F1} MB", (float)(64));
                        break;
                    case "5101":
                        txtRamSize.Text = string.Format("{0:F1} MB", (float)(64));
                        break;
                    case "3400":
                        txtRamSize.Text = string.Format("{0:F1} MB", (float)(64));
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid rows from the tool table, keeping only the tools for which
        /// SupportsTool returns true. If an exception occurs midway, the rows already added stay
        /// and a single "unavailable" row is appended after them.
        /// </summary>
        private void UpdateSecurity()
        {
            using (lstSupportedTools.DeferRefresh())
            {
                try
                {
                    mItems.Clear();
                    foreach (var tool in mPossibleSupportedToolsList)
                    {
                        if (SupportsTool(tool.Key))
                            mItems.Add(new PropertiesItem
                                           { EnabledTools = tool.Value });
                    }
                }
                catch
                {
                    mItems.Add(new PropertiesItem { EnabledTools = InSightPlugin.Unavailable });
                }
            }
        }

        /// <summary>
        /// Answers from the host sensor object when the host is one. Otherwise it tests bit (tool
        /// value - 1) of mSecurityBytes, least significant bit first within each byte. For example,
        /// a tool value of 10 gives bit index 9, which is byte 1, bit 1. Indexes outside the byte
        /// array and a null array both give false.
        /// </summary>
        private bool SupportsTool(SolmetorSupportedTools tool)
        {
            bool supported = false;

            // A host that is a SolmetorHostSensor answers directly. The diag "sec bits" bytes are
            // consulted only for other host types, and only after UpdateHandler has filled them
            // in.
            if (Host is SolmetorHostSensor)
            {
                SolmetorHostSensor hostSensor = Host as SolmetorHostSensor;
                supported = hostSensor.SupportsTool(tool);
            }
            else if (mSecurityBytes != null)
            {
                int bitIndex = (int)tool - 1;
                if (mSecurityBytes != null && bitIndex >= 0 && bitIndex < mSecurityBytes.Length * 8)
                {
                    // The shift is applied before the mask, so this reads bit (bitIndex & 7) of
                    // byte (bitIndex / 8).
                    supported = (mSecurityBytes[bitIndex >> 3] >> (bitIndex & 0x7) & 0x1) == 1;
                }
            }

            return supported;
        }

        /// <summary>
        /// Picks the host sensor already attached to the sensor, or else resolves one by IP
        /// address. If neither is found it returns an empty Version (0.0), which the
        /// password-encryption check then receives.
        /// </summary>
        private Version FetchHostSensorVersion()
        {
            SolmetorHostSensor hostSensor = mSensor.HostSensor ?? SolmetorCogNamerResolver.Resolve(mSensor.IPAddress);
            if (hostSensor == null)
            {
                return new Version();
            }
            else
            {
                return hostSensor.Version;
            }
        }

        /// <summary>
        /// The fields from here down are written by ReadDataFromSensor on the worker thread and
        /// read by UpdateHandler on the UI thread after the await. Each one stays null when its
        /// command was never reached.
        /// </summary>
        private byte[] mSecurityBytes;
        private string mHeapMemoryResponse;
        private string mFlashMemoryResponse;
        private string mSDCardStatsResponse;
        /// <summary>
        /// Set only when the isSDCardPresent request returns status 1 and a parseable &lt;Data&gt;
        /// value. Together with a non-empty stats reply, it decides whether the SD card rows are
        /// shown.
        /// </summary>
        private bool mIsSDCardPresent;
        private string mGetInfoResponse;
        private string mWelcomeBanner;
        private string mRamSizeResponse;
        private string mLogicalRamSizeResponse;
        private string mTypeNameResponse;
        private string mDiagResponse;

        /// <summary>
        /// Runs on a thread pool thread and touches no controls. It opens one native-mode session
        /// and sends commands in a fixed order, storing each raw reply. Any exception stops the
        /// sequence, so later replies keep their previous values. Both exception paths only log, so
        /// UpdateHandler still runs with whatever was gathered.
        /// </summary>
        private void ReadDataFromSensor()
        {
            try
            {
                using (IDisposable handle = new SolmetorNativeModeClient())
                {
                    // The client is queued before Connect so that OnFormClosing can dispose it
                    // even while Connect or a command is still in progress.
                    mConnectedClient.Enqueue(handle);

                    var client = handle as SolmetorNativeModeClient;
                    // The encryption mode is chosen from the host sensor's firmware version. An
                    // unresolved host yields Version 0.0.
                    client.UsePasswordEncryption = SolmetorSensor.IsImprovedEncryptionSupported(FetchHostSensorVersion());
                    client.Connect(Host.IPAddressString, mUserName, mPassword);
                    mWelcomeBanner = client.WelcomeBanner;
                    mGetInfoResponse = client.SendCommand("GI");

                    // The diag command is sent between the "?d1" and "?d0" commands. Only the diag
                    // reply is kept, for the 1460 and "sec bits" lines parsed in UpdateHandler.
                    string d1ResponseBefore = client.SendCommand("?d1");
                    mDiagResponse = client.SendCommand("diag");
                    string d1ResponseAfter = client.SendCommand("?d0");

                    // Each GetSystemConfig reply is stored raw. UpdateHandler later extracts the
                    // <Status> and <String> parts.
                    mHeapMemoryResponse = client.SendCommand("ev GetSystemConfig(\"HEAPMEMORY\")");
                    mFlashMemoryResponse = client.SendCommand("ev GetSystemConfig(\"FLASHMEMORY\")");
                    mRamSizeResponse = client.SendCommand("ev GetSystemConfig(\"RAMSIZE\")");
                    mLogicalRamSizeResponse = client.SendCommand("ev GetSystemConfig(\"LOGICALRAMSIZE\")");
                    mTypeNameResponse = client.SendCommand("ev GetSystemConfig(\"TYPENAME\")");

                    //
                    // Request SD Card Information
                    string isSDCardPresent = client.SendCommand("get /filesys/isSDCardPresent");
                    // The <Data> text must parse with Boolean.Parse, such as "true" or "false". A
                    // parse failure goes to the outer catch, so the stats request below is then
                    // not sent.
                    if (client.ReadStatusValue() == 1 && !string.IsNullOrEmpty(isSDCardPresent))
                    {
                        mIsSDCardPresent = Boolean.Parse(FindElement(isSDCardPresent, "<Data>", "</Data>"));
                    }

                    // Requested even when no card was reported. UpdateHandler parses the stats
                    // only when mIsSDCardPresent is true.
                    mSDCardStatsResponse = client.SendCommand("get /filesys/SDCardVolumeStats");
                }

                // Removes this read's client from the queue once the using block has disposed it.
                // This step is reached only when no exception occurred.
                IDisposable outHandle;
                mConnectedClient.TryDequeue(out outHandle);
            }
            catch (Cognex.InSight.SolmetorInvalidLogonException cex)
            {
                // A rejected logon is logged with its message, and the dialog keeps the values it
                // got from the host objects.
                ExceptionHelper.Log(cex, cex.Message);
            }
            catch (Exception ex)
            {
                ExceptionHelper.LogAndDebug(ex);
            }
        }

        /// <summary>
        /// Starts the worker read, then updates the controls. The await resumes on the context
        /// captured when Initialize was called, so UpdateHandler runs on that UI thread.
        /// </summary>
        private async void ConnectAndUpdateAsync(CancellationToken token)
        {
            // The token is passed only to Task.Run. ReadDataFromSensor itself does not observe it.
            await Task.Run(() => ReadDataFromSensor(), token);
            try
            {
                //
                // Make sure this Async call doesn't try to access the dialog after it is closed.
                if (!IsDisposed && IsHandleCreated && !token.IsCancellationRequested)
                {
                    // Skipped when the dialog is disposed, has no handle, or was closed (token
                    // cancelled) while the read was in progress.
                    UpdateHandler();
                }
            }
            catch (Exception ex)
            {
                ExceptionHelper.LogAndDebug(ex);
            }
        }

        /// <summary>
        /// Parses the stored replies into the controls. Model comes first because setting
        /// ModelNumber writes the table-based RAM size, which a reported RAM size later overwrites.
        /// The SD card visibility is then set, and finally the diag reply updates the 1460 fields
        /// and rebuilds the tool list from "sec bits". Every section is skipped when its reply is
        /// missing.
        /// </summary>
        private void UpdateHandler()
        {
            var type = "";
            if (!string.IsNullOrEmpty(mTypeNameResponse))
            {
                type = FindElement(mTypeNameResponse, "<String>", "</String>");
            }

            // Fallback when TYPENAME gives nothing. A banner of at least six space-separated words
            // supplies its third word from the end. For example, with six words, index 3 is used.
            if (String.IsNullOrEmpty(type) && !string.IsNullOrEmpty(mWelcomeBanner))
            {
                string[] fields = mWelcomeBanner.Split(' ');
                if (fields.Length >= 6)
                {
                    type = fields[fields.Length - 3];
                }
            }

            if (!string.IsNullOrEmpty(type))
            {
                ModelNumber = type;
            }

            if (mGetInfoResponse != null)
            {
                try
                {
                    // Each GetInfo field may carry a "label:" prefix. Text after the first colon
                    // is kept and trimmed, so "SN: 1A2B" becomes "1A2B". A value ending in a
                    // colon, or having no colon, is shown as is.
                    var text1 = FindElement(mGetInfoResponse, "<SerialNo>", "</SerialNo>");
                    if (text1 != null)
                    {
                        int index = text1.IndexOf(':');
                        if (index != -1 && index + 1 < text1.Length)
                        {
                            text1 = text1.Substring(index + 1).Trim();
                        }
                        txtSerialNumber.Text = text1;
                    }

                    var text2 = FindElement(mGetInfoResponse, "<MACAddr>", "</MACAddr>");
                    if (text2 != null)
                    {
                        int index = text2.IndexOf(':');
                        if (index != -1 && index + 1 < text2.Length)
                        {
                            text2 = text2.Substring(index + 1).Trim();
                        }
                        txtMacAddress.Text = text2;
                    }
                      
                    var text4 = FindElement(mGetInfoResponse, "<MonVersion>", "</MonVersion>");
                    if (text4 != null)
                    {
                        int index = text4.IndexOf(':');
                        if (index != -1 && index + 1 < text4.Length)
                        {
                            text4 = text4.Substring(index + 1).Trim();
                        }
                        txtMonitorVersion.Text = text4;
                    }

                    // The version is built from its GetInfo parts only when Initialize found no
                    // firmware text on the host sensor. All five parts must be present, or the box
                    // stays empty.
                    if (string.IsNullOrEmpty(txtFirmwareVersion.Text))
                    {
                        var text5 = FindElement(mGetInfoResponse, "<MajorVersion>", "</MajorVersion>");
                        var text6 = FindElement(mGetInfoResponse, "<MinorVersion>", "</MinorVersion>");
                        var text7 = FindElement(mGetInfoResponse, "<ReleaseVersion>", "</ReleaseVersion>");
                        var text8 = FindElement(mGetInfoResponse, "<ReleaseType>", "</ReleaseType>");
                        var text9 = FindElement(mGetInfoResponse, "<BuildVersion>", "</BuildVersion>");

                        if (text9 != null)
                        {
                            // The build part may arrive wrapped in parentheses. They are stripped
                            // here so it can be zero-padded, then added back below.
                            text9 = text9.Trim(new[] { '(', ')' });
                        }

                        //
                        // Make up missing leading zeros
                        if (text5 != null && text6 != null && text7 != null && text8 != null && text9 != null)
                        {
                            // Minor and release are padded to two digits and build to three. For
                            // example, major "5", minor "7", release "3", type "SR1" and build
                            // "(12)" become "5.07.03 SR1 (012)". An empty type gives "5.07.03
                            // (012)".
                            text6 = InsertLeadingZeros(text6, 2);
                            text7 = InsertLeadingZeros(text7, 2);
                            text9 = InsertLeadingZeros(text9, 3);
                            text9 = string.Format("({0})", text9);
                            text8 = text8.Trim();
                            if (text8.Length > 0)
                            {
                                text8 = string.Format(" {0}", text8);
                            }

                            txtFirmwareVersion.Text = string.Format("{0}.{1}.{2}{3} {4}", text5, text6, text7, text8, text9);
                        }
                    }
                }
                catch (Exception)
                {
                    // 'Try' is there because Winterp doesn't fully support GetInfo
                }
            }

            if (mHeapMemoryResponse != null)
            {
                var response = FindElement(mHeapMemoryResponse, "<String>", "</String>");
                if (response != null)
                {
                    // The heap reply is space-separated byte counts: the total heap first, then
                    // the largest contiguous block. Each count is converted with two divisions by
                    // 1024, so "134217728" becomes "128.0 MB".
                    string[] tokens = response.Split(' ');

                    //
                    // First token is for heap size in bytes (should always be present)
                    if (tokens.Length >= 1)
                    {
                        var bytesString = tokens[0];
                        try
                        {
                            // A token that does not parse as a double leaves that box with its
                            // previous text.
                            txtHeap.Text = string.Format("{0:F1} MB", double.Parse(bytesString) / 1024 / 1024);
                        }
                        catch
                        {
                            // 'try' is there because Winterp and some newer hardware ids don't fully support this function
                        }
                    }

                    //
                    // Next token is for heap largest contiguous block (sometimes present)
                    if (tokens.Length >= 2)
                    {
                        var bytesString = tokens[1];
                        try
                        {
                            txtHeapLargestBlock.Text = string.Format("{0:F1} MB", double.Parse(bytesString) / 1024 / 1024);
                        }
                        catch
                        {
                            // 'try' is there because Winterp and some newer hardware ids don't fully support this function
                        }
                    }
                }
            }

            if (mFlashMemoryResponse != null)
            {
                var response = FindElement(mFlashMemoryResponse, "<String>", "</String>");
                if (response != null)
                {
                    string[] tokens = response.Split(' ');

                    //
                    // First token is flash size (should always be present)
                    if (tokens.Length >= 1)
                    {
                        var megabytesString = tokens[0];
                        try
                        {
                            // Unlike the other tokens, the first flash token is already in
                            // megabytes and is only formatted, so "64" becomes "64.0 MB".
                            txtFlashSize.Text = string.Format("{0:F1} MB", double.Parse(megabytesString));
                        }
                        catch
                        {
                            // 'try' is there because Winterp and some newer hardware ids don't fully support this function
                        }
                    }

                    //
                    // Available flash is the fifth token when present, otherwise the third
                    if (tokens.Length >= 5)
                    {
                        // Available flash is read from the fifth token when there are at least
                        // five tokens, otherwise from the third. In both cases it is a byte count
                        // converted to MB.
                        var bytesString = tokens[4];
                        try
                        {
                            txtFlashAvailable.Text = string.Format("{0:F1} MB", double.Parse(bytesString) / 1024 / 1024);
                        }
                        catch
                        {
                            // 'try' is there because Winterp and some newer hardware ids don't fully support this function
                        }
                    } 
                    else if (tokens.Length >= 3){
                        var bytesString = tokens[2];
                        try
                        {
                            txtFlashAvailable.Text = string.Format("{0:F1} MB", double.Parse(bytesString) / 1024 / 1024);
                        }
                        catch
                        {
                            // 'try' is there because Winterp and some newer hardware ids don't fully support this function
                        }
                    }
                }
            }

            //
            // Ram Size can be reported from either LOGICALRAMSIZE or RAMSIZE
            // Grab the first one that works
            string[] responses = {mLogicalRamSizeResponse, mRamSizeResponse};
            // Empty replies are dropped, and LOGICALRAMSIZE is tried before RAMSIZE.
            var ramSizeResponses = responses.Where(str => !string.IsNullOrEmpty(str));

            foreach (string response in ramSizeResponses)
            {
                var responseString = FindElement(response, "<Status>", "</Status>");
                var valueString = FindElement(response, "<String>", "</String>");
                // A reply is accepted only when <Status> is "1" and <String> is present and not
                // "UNKNOWN". Its first token, in megabytes, replaces the table value written by
                // the ModelNumber setter. The loop stops at the first reply that parses.
                if (!string.IsNullOrEmpty(responseString) && !string.IsNullOrEmpty(valueString) &&
                    responseString == "1" && valueString != "UNKNOWN")
                {
                    try
                    {
                        string[] tokens = valueString.Split(' ');
                        txtRamSize.Text = string.Format("{0:F1} MB", double.Parse(tokens[0]));
                        break;
                    }
                    catch
                    {
                        // 'try' is there because Winterp and some newer hardware ids don't fully support this function
                    }
                }
            }

            //
            // Get SD Card Stats if SD Card is Present
            if (mIsSDCardPresent && !string.IsNullOrEmpty(mSDCardStatsResponse))
            {
                // The <Data> part is a JSON object of strings. The three byte counts are converted
                // to MB, and a missing key or unparseable value leaves the boxes unchanged.
                var sdCardStats = FindElement(mSDCardStatsResponse, "<Data>", "</Data>");
                try
                {
                    var jSonResults = JsonConvert.DeserializeObject<Dictionary<string, string>>(sdCardStats);
                    txtSDCardSize.Text = string.Format("{0:F1} MB", double.Parse(jSonResults["totalSpaceBytes"]) / 1024 / 1024);
                    txtSDCardUsed.Text = string.Format("{0:F1} MB", double.Parse(jSonResults["usedSpaceBytes"]) / 1024 / 1024);
                    txtSDCardAvailable.Text = string.Format("{0:F1} MB", double.Parse(jSonResults["freeSpaceBytes"]) / 1024 / 1024);
                }
                catch
                {
                    // 'try' is there because Winterp and some newer hardware ids don't fully support this function
                }
            }

            // Present SD Card detials if it is present
            UpdateSDCardInfoVisibility();

            if (mDiagResponse != null)
            {
                //
                // Parse diag response for interesting bits
                Hashtable hash = new Hashtable();
                // Splitting on both '\r' and '\n' yields empty strings between CRLF pairs. These
                // contain no colon, so they are skipped.
                string[] lines = mDiagResponse.Split('\r', '\n');
                foreach (var t in lines)
                {
                    // A line is split at its first colon into a name, kept exactly, and a trimmed
                    // value. The lookups below must match the name text before the colon exactly,
                    // including case and spaces.
                    int index = t.IndexOf(':');
                    if (index != -1)
                    {
                        string name = t.Substring(0, index);
                        string value = t.Substring(index + 1).Trim();

                        hash.Add(name, value);
                    }
                }

                var text = hash["1460 sno"] as string;
                if (text != null)
                {
                    txt1460SerialNumber.Text = text;
                }

                var text2 = hash["1460 version"] as string;
                if (text2 != null)
                {
                    txt1460Version.Text = text2;
                }

                var text3 = hash["hw type"] as string;

                var secBits = hash["sec bits"] as string;
                if (secBits != null)
                {
                    string[] valuesString = secBits.Split(' ');
                    // One byte per space-separated hex token, with an optional "0x" prefix. For
                    // example, "0x1F 0x00" gives bytes 31 and 0, which SupportsTool then reads bit
                    // by bit.
                    mSecurityBytes = new byte[valuesString.Length];

                    for (int i = 0; i < mSecurityBytes.Length; i++)
                    {
                        string value = valuesString[i];
                        if (value.StartsWith("0x"))
                        {
                            //
                            // Convert hex representation to real hex value
                            value = value.Substring(2);
                        }

                        mSecurityBytes[i] = byte.Parse(value, System.Globalization.NumberStyles.HexNumber);
                    }

                    // The tool list is rebuilt from the new bytes. Hosts that are SolmetorHostSensor
                    // still ignore them in SupportsTool.
                    UpdateSecurity();
                }
            }
        }

        /// <summary>
        /// Strips all leading zeros, then left-pads with zeros to the requested width. Values
        /// already at or above the width are returned unpadded. For example, ("7", 2) gives "07",
        /// ("007", 3) gives "007", ("1234", 3) gives "1234" and ("0", 2) gives "00".
        /// </summary>
        private static string InsertLeadingZeros(string value, int digits)
        {
            if (value.StartsWith("0", StringComparison.InvariantCultureIgnoreCase))
            {
                value = value.TrimStart(new[] { '0' });
            }

            var foundDigits = value.Length;

            // If there are already enough digits then we are done!
            if (foundDigits >= digits)
            {
                return value;
            }

            // Otherwise add some zeros to the beginning of the string
            var prefix = new string('0', digits - foundDigits);

            return prefix + value;
        }

        /// <summary>
        /// Returns the text between the first occurrence of tagStart and the first occurrence of
        /// tagEnd, or null if either tag is missing. For example, "&lt;String&gt;12
        /// 3&lt;/String&gt;" with the String tags gives start 0 + 8 = 8 and end 12, so the result
        /// is "12 3". The response must not be null.
        /// </summary>
        private string FindElement(string response, string tagStart, string tagEnd)
        {
            string responseFound = null;

            int start = response.IndexOf(tagStart);
            int end = response.IndexOf(tagEnd);

            if ((start != -1) && (end != -1))
            {
                start += tagStart.Length;

                responseFound = response.Substring(start, end - start);
            }

            return responseFound;
        }

        /// <summary>
        /// Shows the six SD card controls only when a card was reported and a stats reply exists.
        /// It runs on every UpdateHandler pass, so the rows stay hidden during the early pass from
        /// OnHandleCreated.
        /// </summary>
        private void UpdateSDCardInfoVisibility()
        {
            var present = mIsSDCardPresent && !string.IsNullOrEmpty(mSDCardStatsResponse);

            lblSDCardSizeHeader.Visible = present;
            lblSDCardUsedHeader.Visible = present;
            lblSDCardAvailableHeader.Visible = present;

            txtSDCardSize.Visible = present;
            txtSDCardUsed.Visible = present;
            txtSDCardAvailable.Visible = present;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            CommonControlSupport.ValidateKeyDownForCutCopyPaste(sender as System.Windows.Forms.TextBox, e);
        }

        private void nameTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            CommonControlSupport.ValidateKeyPressForNameFields(e);
        }

        /// <summary>
        /// The dialog has no OK or Cancel buttons and no button panel, so it is closed only through
        /// the form's own close.
        /// </summary>
        protected override SpecificDialogOptions GetDialogOptions()
        {
            return new SpecificDialogOptions
            {
                ExcludeAcceptButton = true,
                ExcludeCancelButton = true,
                ExcludeOkayCancelPanel = true
            };
        }

        /// <summary>
        /// The first UpdateHandler pass runs here, before the worker read finishes. At this point
        /// it mainly hides the SD card rows, because mIsSDCardPresent is still false.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            UpdateHandler();
        }

        /// <summary>
        /// The grid is bound at load rather than in the constructor. The rows added by Initialize's
        /// UpdateSecurity appear once the grid is bound.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitializeGridView();
        }

        /// <summary>
        /// Acts only when closing is not cancelled. It cancels the token so that
        /// ConnectAndUpdateAsync skips its update, then disposes the client still in the queue, if
        /// any, which the worker thread may be using at that moment.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (!e.Cancel)
            {
                mTokenSource.Cancel();
                IDisposable handle;
                // TryPeek leaves the client in the queue. The worker's own using block disposes it
                // a second time when the worker finishes.
                if (mConnectedClient.TryPeek(out handle))
                {
                    try
                    {
                        handle.Dispose();
                    }
                    catch (Exception ex)
                    {
                        ExceptionHelper.LogAndDebug(ex);
                    }
                }
            }
        }

        /// <summary>
        /// One grid row. Its property name doubles as the grid column key used in
        /// InitializeGridView.
        /// </summary>
        private class PropertiesItem
        {
            public string EnabledTools { get; set; }
        }
    }
}
