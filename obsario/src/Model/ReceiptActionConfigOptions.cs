/*
 * Bundles callbacks for receipt actions. OnSizeChoozen receives a string, the others take no
 * argument, and any of them may be left null.
 */
using obsario.Attributes;
using System;

namespace obsario.Model;

[SkipTypeScriptGeneration]
public class ReceiptActionConfigOptions
{
    public Action<string> OnSizeChoozen { get; set; }
    public Action OnDelete { get; set; }
    public Action OnView { get; set; }
    public Action OnTranslate { get; set; }
}
