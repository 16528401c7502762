/*
 * WPF validation rule for a proposed frame name that rejects empty names, names producing an
 * invalid or dotted file name, and names whose target file already exists. ValidationRule is not a
 * DependencyObject, so the frame to check comes through a bindable wrapper object.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Cognex.Filmstrip.Helpers;
using Cognex.Filmstrip.Properties;

namespace Cognex.Filmstrip
{
    internal class FrameNameValidationRule : ValidationRule
    {
        public FrameNameValidationRule()
        {
            this.Wrapper = new FrameNameValidationRuleWrapper();
            // The rule checks the value after conversion, before it is written to the bound
            // source.
            this.ValidationStep = ValidationStep.ConvertedProposedValue;
        }

        //Includes Frame as a Dependency
        public FrameNameValidationRuleWrapper? Wrapper { get; set; }

        public override ValidationResult Validate(object? value, CultureInfo cultureInfo)
        {
            Frame? frame = Wrapper!.Frame;
            string? newFrameName = value as string;

            if (string.IsNullOrWhiteSpace(newFrameName))
            {
                return new ValidationResult(false, Resources.FrameNameCannotBeEmpty);
            }

            // Only the frame-name part of the current file name is swapped; a dot is rejected
            // because GetNewFilePath would treat it as an extension.
            string newFileName = FrameNameGenerator.ReplaceFrameName(frame!.FileName!, newFrameName);
            if (!FileHelper.IsValidUnixWindowsFileName(newFileName) || newFileName.IndexOf('.') >= 0)
            {
                return new ValidationResult(false, Resources.NotAValidFileName);
            }

            string newFilePath = frame.GetNewFilePath(newFileName);

            // An unchanged path is valid, so the frame's own file does not count as a clash.
            if (frame.FilePath == newFilePath)
            {
                return ValidationResult.ValidResult;
            }

            try
            {
                // GetFullPath throws on malformed paths, and that is reported as an invalid name.
                newFilePath = Path.GetFullPath(newFilePath);
            }
            catch (Exception)
            {
                return new ValidationResult(false, Resources.NotAValidFileName);
            }

            if (File.Exists(newFilePath))
            {
                return new ValidationResult(false, Resources.FileAlreadyExists);
            }
            else
            {
                return ValidationResult.ValidResult;
            }
        }
    }

    /// <summary>
    /// Holds the frame as a dependency property so it can be set by a binding.
    /// </summary>
    internal class FrameNameValidationRuleWrapper : DependencyObject
    {
        public static readonly DependencyProperty FrameProperty = DependencyProperty.Register("Frame",
            typeof(Frame), typeof(FrameNameValidationRuleWrapper), new FrameworkPropertyMetadata(null));

        public Frame? Frame
        {
            get { return (Frame) GetValue(FrameProperty); }
            set { SetValue(FrameProperty, value); }
        }
    }
}
