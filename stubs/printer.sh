#!/usr/bin/env bash
# Printer stand-in: the CUPS PDF printer (Debian's cups and printer-driver-cups-pdf), queue "iCare"
# made the default. Each job printed to it becomes a PDF in /var/spool/cups-pdf/iCare (the tests look there);
# poppler-utils, installed too, gives the pdftotext the print test reads that PDF with.
export DEBIAN_FRONTEND=noninteractive
if ! command -v cupsd >/dev/null || [ ! -e /usr/lib/cups/backend/cups-pdf ] || ! command -v pdftotext >/dev/null; then
    apt-get update && apt-get install -y cups printer-driver-cups-pdf poppler-utils || exit 1
fi
lpstat -r | grep -q "is running" || cupsd </dev/null >/dev/null 2>&1
for i in $(seq 20); do lpstat -r | grep -q "is running" && break; sleep 1; done
echo "Out /var/spool/cups-pdf/iCare" > /etc/cups/cups-pdf-iCare.conf
lpadmin -p iCare -E -v cups-pdf:/iCare -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null && lpadmin -d iCare
