#!/usr/bin/env bash
# Registers the printer stand-in: a CUPS queue "PDF" on the cups-pdf backend with the PPD beside
# this file, as the default printer. Each print job lands as a PDF in ~/PDF of the user (/root/PDF).
set -e
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 40); do lpstat -r >/dev/null 2>&1 && break; sleep 0.25; done
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -P "$(dirname "$0")/CustomerManager-PDF.ppd" 2>/dev/null
lpoptions -d PDF >/dev/null
