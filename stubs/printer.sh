#!/usr/bin/env bash
# Stand-in for the academy's printer: starts CUPS and adds the PDF printer of cups-pdf as the
# default, so 인쇄 writes a PDF into ~/PDF. Needs Debian's cups and cups-pdf.
pgrep -x cupsd >/dev/null || cupsd || exit 1
for i in $(seq 50); do lpstat -r >/dev/null 2>&1 && break; sleep 0.1; done
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -v cups-pdf:/ -E -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null || exit 1
lpadmin -d PDF
