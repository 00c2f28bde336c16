#!/bin/sh
# Stand-in for the Excel host: its install step. Like an Excel installation it registers the value by
# which the code finds Excel, HKEY_CLASSES_ROOT\Excel.Application\CurVer = "Excel.Application.16", here in
# Mono's registry (HKEY_CLASSES_ROOT is Mono's machine store, /etc/mono/registry, so run it as root).
csharp -e 'Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(@"Excel.Application\CurVer").SetValue("", "Excel.Application.16");'
